/*
 * Loads the two clips from Resources on Start and keeps them with this object's AudioSource in
 * static fields, so any script can call PlaySound without a reference.
 */
using UnityEngine;

public class SoundManagerScript : MonoBehaviour
{
    public static AudioClip hitSound, brickSound;
    private static AudioSource audioSrc;
    // Start is called before the first frame update
    void Start() {
        hitSound = Resources.Load<AudioClip>("hit");
        brickSound = Resources.Load<AudioClip>("brick");
        audioSrc = GetComponent<AudioSource>();

    }

    public static void PlaySound(string clip)
    {
        // Start must have run before any call, since audioSrc is set there; names other than these
        // two play nothing.
        switch (clip)
        {
            case "hit":
                audioSrc.PlayOneShot(hitSound);
                break;
            case "brick":
                audioSrc.PlayOneShot(brickSound);
                break;
        }
    }
}
