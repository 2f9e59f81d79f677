/*
 * Plays rounds of the Main scene through the host's typed commands and checks the objects and
 * printed lines that result. Each test reaches a round with ToRound, then taps splats whose colour
 * matches or differs from MasterCircle's through TapMatch and TapWrong. The checks cover the
 * target colour and palette, check marks for mistakes and waits, splat speed as the score grows,
 * high scores kept per difficulty, Retry and Back, and when a video ad is shown.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MainTests : Game
{
    /// <summary>
    /// Reads CircleArray's private colours field from GameController by reflection.
    /// </summary>
    static Color[] Palette => (Color[])typeof(CircleArray).GetField("colours", BindingFlags.NonPublic | BindingFlags.Instance)
        .GetValue(Get<CircleArray>("GameController"));

    static float Speed(GameObject splat)
    {
        var v = splat.GetComponent<Rigidbody2D>().velocity;
        return MathF.Sqrt(v.x * v.x + v.y * v.y);
    }

    /// <summary>
    /// The ad stub prints "[ad] {placement} shows", so this counts shows of the video placement.
    /// </summary>
    int AdsShown => Printed("[ad] video shows");

    [Fact]
    public void ARound()
    {
        Do("slide 3");
        ToRound();
        Assert.Contains(Target, Palette.Take(9));
        Assert.Contains(Splats, s => Colour(s) == Target);
        Assert.All(Splats, s => Assert.Matches("^splat[1-4]$", s.GetComponent<SpriteRenderer>().sprite.name));
        // With no tap, no check mark shows at 2.9 s, and check1 shows by 3.1 s.
        Do("wait 2.9");
        Assert.False(Shown("check1"));
        Do("wait 0.2");
        Assert.True(Shown("check1"));
    }

    [Fact]
    public void RandomizeKeepsOneMatchAndWidensThePaletteFromSixty()
    {
        ToRound();
        var firstNine = Palette.Take(9).ToArray();
        bool beyondNine = false;
        for (int round = 0; round < 160; round++)
        {
            // The score is set before each tap and the match adds one, so the checks see 1 (one
            // match or more), 10 (exactly one) and 60, where colours beyond the first nine may
            // appear.
            score.currentscore = round < 20 ? 0 : round < 120 ? 9 : 59;
            TapMatch();
            int matches = Splats.Count(s => Colour(s) == Target);
            if (score.currentscore < 10) Assert.True(matches >= 1);
            else Assert.Equal(1, matches);
            Assert.Contains(Target, firstNine);
            beyondNine |= score.currentscore >= 60 && Splats.Any(s => !firstNine.Contains(Colour(s)));
        }
        Assert.True(beyondNine);
    }

    [Fact]
    public void Tapping()
    {
        Do("click soundswitch");
        ToRound();
        Do("wait 1.5");
        TapMatch();
        Assert.Equal(1, score.currentscore);
        Assert.Equal(1, Printed("[sound] tapSound plays"));
        Do("wait 1");
        Assert.False(Shown("check1"));
        // Taps on MasterCircle and on the background neither score nor count as a mistake.
        Do("tap MasterCircle", "tap background");
        Assert.Equal(1, score.currentscore);
        Assert.False(Shown("check1"));
        TapWrong();
        Assert.True(Shown("check1"));
    }

    [Fact]
    public void MistakesAndGameOver()
    {
        Do("click soundswitch");
        ToRound();
        var camera = GameObject.Find("camera").transform;
        var home = camera.position;
        TapWrong();
        Assert.True(Shown("check1"));
        Assert.Equal(1, Printed("[sound] MistakeSound plays"));
        Assert.Equal(1, Printed("[vibrate] the phone vibrates"));
        // A mistake moves the camera, which is back home within 0.6 s.
        Assert.NotEqual(home, camera.position);
        Do("wait 0.6");
        Assert.Equal(home, camera.position);
        // After 2.6 s without a tap a second mark shows, but not a third.
        Do("wait 2");
        Assert.True(Shown("check2"));
        Assert.False(Shown("check3"));
        TapWrong();
        Assert.True(Shown("GOCanvas"));
        Assert.Equal(1, Printed("[sound] GOSound plays"));
        Assert.Empty(Splats);
        Assert.Equal(1, score.deadcount);
    }

    [Fact]
    public void MovingSplats()
    {
        ToRound();
        // Nineteen matches leave the splats still; the twentieth sets them moving, each on a
        // nonzero heading.
        for (int i = 0; i < 19; i++) TapMatch();
        Assert.All(Splats, s => Assert.Equal(0, Speed(s)));
        TapMatch();
        var start = Splats.Select(s => s.transform.position).ToArray();
        var heading = Splats.Select(s => s.transform.eulerAngles.z).ToArray();
        Assert.DoesNotContain(0f, heading);
        // At 0.9 s they move at 0.4 on unchanged headings; by 1.1 s every heading has changed.
        Do("wait 0.9");
        Assert.All(Splats, s => Assert.Equal(0.4f, Speed(s), 3));
        Assert.DoesNotContain(start, p => Splats.Any(s => s.transform.position == p));
        Assert.Equal(heading, Splats.Select(s => s.transform.eulerAngles.z));
        Do("wait 0.2");
        Assert.All(Splats, s => Assert.DoesNotContain(s.transform.eulerAngles.z, heading));
        // The speed follows the score: 0.8 at 30 and 1 at 50, seen after one frame.
        score.currentscore = 30;
        Do("wait 0");
        Assert.All(Splats, s => Assert.Equal(0.8f, Speed(s), 3));
        score.currentscore = 50;
        Do("wait 0");
        Assert.All(Splats, s => Assert.Equal(1f, Speed(s), 3));
    }

    [Fact]
    public void ScoreAndHighScore()
    {
        ToRound();
        TapMatch();
        TapMatch();
        Assert.Equal("Score: 2", Get<Text>("scoreText").text);
        Assert.Equal("HighScore on Normal: 2", Get<Text>("highscoreText").text);
        // Each difficulty keeps its own high score: Normal's 2 is stored under highscore2, Hard
        // shows 0, and Normal's 2 comes back.
        Assert.Equal(2, PlayerPrefs.GetInt("highscore2"));
        Do("click Back", "slide 1");
        ToRound();
        Assert.Equal("HighScore on Hard: 0", Get<Text>("highscoreText").text);
        Do("click Back", "slide 2");
        ToRound();
        Assert.Equal("HighScore on Normal: 2", Get<Text>("highscoreText").text);
    }

    [Fact]
    public void RetryAndBack()
    {
        ToRound();
        TapMatch();
        GameOver();
        // Retry reloads Main paused on ResumeCanvas with six splats and a score of 0; no mark
        // shows in 3 s while paused, and one shows 2.1 s after click wait.
        Do("click Retry");
        Assert.Equal("Main", Scene);
        Assert.True(Shown("ResumeCanvas"));
        Assert.False(Shown("GOCanvas"));
        Assert.Equal(6, Splats.Length);
        Assert.Equal(0, score.currentscore);
        Do("wait 3");
        Assert.False(Shown("check1"));
        Do("click wait");
        Assert.False(Shown("ResumeCanvas"));
        Do("wait 2.1");
        Assert.True(Shown("check1"));
        Do("click Back");
        Assert.Equal("Menu", Scene);
        Assert.Equal(0, AdsShown);
    }

    [Fact]
    public void Ads()
    {
        ToRound();
        GameOver();
        Do("click Retry", "click wait");
        GameOver();
        Do("click Back");
        Assert.Equal(1, AdsShown);
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void AdOnTheSecondGameOverOnlyAndRetryAfterItWaitsPaused()
    {
        ToRound();
        for (int over = 1; over <= 3; over++)
        {
            GameOver();
            Do("click Retry");
            // Only the second of three game overs shows an ad, and deadcount is 0 afterwards.
            Assert.Equal(over < 2 ? 0 : 1, AdsShown);
            Assert.True(Shown("ResumeCanvas"));
            Assert.Equal(6, Splats.Length);
            Do("click wait");
        }
        Assert.Equal(0, score.deadcount);
    }

    [Fact]
    public void FailedAdStaysAndNoAdGoesStraightOn()
    {
        // A deadcount of 1 makes this game over the second; a failed ad leaves GOCanvas up, and
        // with no ad ready Retry goes straight to ResumeCanvas.
        score.deadcount = 1;
        ToRound();
        GameOver();
        Advertisement.result = ShowResult.Failed;
        Do("click Back", "wait 0.5");
        Assert.Equal(1, AdsShown);
        Assert.True(Shown("GOCanvas"));
        Advertisement.ready = false;
        Do("click Retry");
        Assert.True(Shown("ResumeCanvas"));
        Assert.False(Shown("GOCanvas"));
        Do("click Back");
        Assert.Equal("Menu", Scene);
        Assert.Equal(1, AdsShown);
    }
}
