/*
 * Starts the built game as a separate dotnet process, writes a whole input script to it and checks
 * the text it prints. That text holds the usage prompts, the animator and sound lines, and the
 * status line printed after each input line.
 */
using System.Diagnostics;
using System.Linq;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Closing standard input makes Console.ReadLine return null, so the loop in Main ends and
    /// ReadToEnd returns once the game exits.
    /// </summary>
    static string Play(string input)
    {
        var game = Process.Start(new ProcessStartInfo("dotnet", "Example.dll") { RedirectStandardInput = true, RedirectStandardOutput = true });
        game.StandardInput.Write(input);
        game.StandardInput.Close();
        return game.StandardOutput.ReadToEnd();
    }

    [Fact]
    public void Move()
    {
        var output = Play("x\n1 0 0 0 0 1\n0 0 0 0 0 1\n");
        Assert.StartsWith("Type:", output);
        // True and False are the ends of animator lines that the stub's SetBool prints just before
        // the status line. After 50 frames of horizontal input the player stands at x = 8.
        Assert.Contains("True\n1.00s | player (8.0, 0.0, 0.0)", output);
        Assert.Contains("False\n2.00s", output);
    }

    [Fact]
    public void Aim()
    {
        var output = Play("0 0 5 0 1 1\n0 0 0 5 1 1\n");
        Assert.True(output.IndexOf("touched") > output.IndexOf("1.00s"));
    }

    [Fact]
    public void Shoot()
    {
        var output = Play("0 0 5 0 1 1\n0 0 5 0 0 5\n");
        // Splitting on a word gives one more piece than its count, so 5 pieces means four
        // gunshots.
        Assert.Equal(5, output.Split("Gunshot").Length);
        Assert.Contains("bullets 4\n", output);
        Assert.EndsWith("bullets 0\n", output);
    }

    [Fact]
    public void Hit()
    {
        var output = Play("0 0 0 5 1 1\n");
        Assert.Contains("touched Enemy(Clone)\nEnemy(Clone) plays EnemyHurt", output);
        Assert.EndsWith("bullets 1\n", output);
    }

    [Fact]
    public void Kill()
    {
        var output = Play("0 0 0 5 1 3\n");
        Assert.Equal(6, output.Split("touched").Length);
        Assert.Contains("Die\nEnemy(Clone) plays EnemyDeath", output);
        Assert.EndsWith("enemies 0 | bullets 7\n", output);
    }

    [Fact]
    public void ChaseAndAttack() => Assert.Contains("55 / 100 bar 55", Play("1 0 0 0 0 1\n0 0 0 0 0 4\n"));

    [Fact]
    public void PlayerDeath()
    {
        var output = Play("0 0 0 0 0 7\n1 0 0 5 1 1\n0 0 0 0 0 4\n");
        Assert.Contains("Die\nPlayer plays PlayerDeath\n7.00s", output);
        Assert.Contains("| 0 / 100 bar 0", output);
        Assert.Contains("8.00s | player (0.0, 0.0, 0.0)", output);
        Assert.DoesNotContain("Gunshot", output);
        Assert.Contains("100 / 100 bar 100 | Score: 0", output);
    }

    [Fact]
    public void HighScore() => Assert.Contains("Score: 0 | Highscore: 10", Play("0 0 0 5 1 3\n0 0 0 0 0 30\n"));

    /// <summary>
    /// [^@]* spans any text without an @, newlines included, between the two status lines.
    /// </summary>
    [Fact]
    public void Spawner() => Assert.Matches("enemies 1 [^@]*enemies 2 ", Play("0 0 0 0 0 4.9\n0 0 0 0 0 4.2\n"));

    [Fact]
    public void Camera() => Assert.Matches("camera \\(0.0, 15.0, 6.6\\)[^@]*camera \\(0.0, 15.0, 8.0\\)", Play("0 1 0 0 0 1\n0 0 0 0 0 3\n"));

    /// <summary>
    /// Status segments that contain a colour are collected, and three distinct ones must appear
    /// over the three input lines of 0.4 s each.
    /// </summary>
    [Fact]
    public void Light() => Assert.Equal(3, Play("0 0 0 0 0 0.4\n0 0 0 0 0 0.4\n0 0 0 0 0 0.4\n").Split('|').Where(s => s.Contains("Color")).Distinct().Count());
}
