/*
 * Plays the built game as a child process: each test writes commands to its standard input and
 * checks what it prints. Play closes the game's input, so the game's read loop reaches the end and
 * exits, then splits all output into lines and picks out the show lines by their leading score
 * text. Each test starts a fresh process, so no state carries from one test to the next.
 */
using System.Diagnostics;
using Xunit;

public class GameTests
{
    // Runs the game on commands split by ';'; gives the lines `show` printed and all output lines.
    static (string[] shown, string[] output) Play(string commands)
    {
        using var game = Process.Start(new ProcessStartInfo("dotnet", "Game.dll") { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardInput = true, RedirectStandardOutput = true })!;
        game.StandardInput.Write(commands.Replace(';', '\n') + "\n");
        // Without closing input, the game keeps waiting for another line and ReadToEnd never
        // returns.
        game.StandardInput.Close();
        var output = game.StandardOutput.ReadToEnd().Split('\n');
        return (output.Where(l => l.StartsWith("Score")).ToArray(), output);
    }

    [Fact]
    public void TouchThatBeganLaunchesBall()
    {
        // The touch that moved gives no launch; only the one that began does.
        var (shown, _) = Play("touch Moved 540 960;frame;show;touch Began 540 960;frame;show");
        Assert.Contains("ball velocity 0,0", shown[0]);
        Assert.Contains("ball velocity 15,15", shown[1]);
    }

    [Fact]
    public void PaddleFollowsAxisAndTouch()
    {
        var (shown, _) = Play("axis 1;frame;show;frame 60;show;axis -1;frame 120;show;axis 0;touch Moved 1080 960;frame;show");
        // The fourth value follows a touch at screen x 1080, which the stub camera maps to world x
        // 2.8125.
        Assert.Equal(new[] { "0.083,-3.5", "2.3,-3.5", "-2.3,-3.5", "-1.874,-3.5" }, shown.Select(l => l.Split(" | ")[2][7..]));
    }

    [Fact]
    public void BrickHitsScore()
    {
        var (shown, _) = Play("hit Ball Brick;hit Ball Brick;hit Ball LeftWall;frame;show");
        Assert.StartsWith("Score: 200 |", shown[0]);
    }

    [Fact]
    public void HitBrickBreaks()
    {
        var (shown, output) = Play("hit Ball Brick;frame;show");
        Assert.Contains("PlayOneShot brick", output);
        Assert.Contains("bricks 13", shown[0]);
    }

    [Fact]
    public void GridComesAtStartAnd1Point5SecondsAfterClearing()
    {
        // 85 frames after the last hit is about 1.417 s and the bricks are still gone; after 15
        // more frames, about 1.667 s, the grid is back.
        var (shown, _) = Play("show;" + string.Concat(Enumerable.Repeat("hit Ball Brick;", 14)) + "frame 85;show;frame 15;show");
        Assert.Equal(new[] { "bricks 14", "bricks 0", "bricks 14" }, shown.Select(l => l.Split(" | ")[1]));
    }

    [Fact]
    public void WallsSoundAndExitWallShowsLoss()
    {
        var (shown, output) = Play("hit Ball LeftWall;hit Paddle RightWall;enter Ball TopWall;show;enter Ball ExitWall;show");
        Assert.Single(output, l => l == "PlayOneShot hit");
        Assert.EndsWith("loss screen hidden", shown[0]);
        Assert.EndsWith("loss screen shown", shown[1]);
        // This call runs inside the test process, not the game, and passes as long as it throws
        // nothing.
        SoundManagerScript.PlaySound("unknown");
    }

    [Fact]
    public void LossButtonReloadsAndExits()
    {
        // LoadScene only takes effect at the end of the next frame, so the show right after it
        // still prints the old scene. Two show lines are expected, so the show after
        // exitApplication must print nothing.
        var (shown, _) = Play("hit Ball Brick;touch Began 540 960;frame;release;enter Ball ExitWall;send LossButton LoadScene;show;frame 2;show;send LossButton exitApplication;show");
        Assert.Equal(new[] {
            "Score: 100 | bricks 13 | paddle 0,-3.5 | ball velocity 15,15 | loss screen hidden",
            "Score: 0 | bricks 14 | paddle 0,-3.5 | ball velocity 0,0 | loss screen hidden" }, shown);
    }
}
