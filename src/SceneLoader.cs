/*
 * Button handlers: LoadScene loads the scene at build index sceneNumber and deactivates
 * LossScreen, while exitApplication quits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    public int sceneNumber;
    public void LoadScene()
    {
        SceneManager.LoadScene(sceneNumber);
        GameObject.Find("LossScreen").SetActive(false);
    }

    public void exitApplication()
    {
        Application.Quit();
    }
}
