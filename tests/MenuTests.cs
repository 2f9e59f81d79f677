/*
 * Drives the menu through text commands passed to Do and checks scene objects, PlayerPrefs and
 * counts of printed lines. Several tests use a "click Play" then "click Back" round trip to show
 * that state read from PlayerPrefs survives the menu reloading.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void MenuOpens()
    {
        var circles = Get<Menu>("Menu").circles;
        // No recolouring is expected after a 0.9 wait, but it is expected after the following
        // waits.
        Assert.False(Recoloured(circles, "wait 0.9"));
        Assert.True(Recoloured(circles, "wait 0.1"));
        Assert.True(Recoloured(circles, "wait 1"));
        Assert.Equal("soundOff", Get<Image>("soundbutton").sprite.name);
        Assert.Equal("musicOff", Get<Image>("musicbutton").sprite.name);
        // The sprites are checked only after the Play and Back round trip reloads the menu with
        // these prefs.
        PlayerPrefs.SetInt("addSound", 1);
        PlayerPrefs.SetInt("addMusic", 1);
        Do("click Play", "click Back");
        Assert.Equal("soundOn", Get<Image>("soundbutton").sprite.name);
        Assert.Equal("musicOn", Get<Image>("musicbutton").sprite.name);
    }

    [Fact]
    public void Difficulty()
    {
        // With nothing set, difficulty starts at 2 in both CircleArray and the "diff" pref.
        Assert.Equal(2, CircleArray.difficulty);
        Assert.Equal(2, PlayerPrefs.GetInt("diff"));
        Do("slide 3");
        Assert.Equal(3, CircleArray.difficulty);
        Assert.Equal(3, PlayerPrefs.GetInt("diff"));
        Do("click Play", "click Back");
        Assert.Equal(3, Get<Slider>("diffSlider").value);
    }

    [Fact]
    public void SoundSwitch()
    {
        Do("click soundswitch");
        Assert.Equal("soundOn", Get<Image>("soundbutton").sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("addSound"));
        Assert.Equal(1, Printed("[sound] buttonPress plays"));
        ToRound();
        TapMatch();
        Assert.Equal(1, Printed("[sound] tapSound plays"));
        Do("click Back", "click soundswitch");
        Assert.Equal("soundOff", Get<Image>("soundbutton").sprite.name);
        Assert.Equal(0, PlayerPrefs.GetInt("addSound"));
        ToRound();
        TapMatch();
        // The count stays at 1 because, with sound off, the second matched tap prints no tapSound
        // line.
        Assert.Equal(1, Printed("[sound] tapSound plays"));
    }

    [Fact]
    public void MusicSwitch()
    {
        Do("click playMusic");
        var music = Get<AudioSource>("CurrentMusic");
        Assert.True(music.isPlaying);
        Assert.Equal("musicOn", Get<Image>("musicbutton").sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("addMusic"));
        Do("click playMusic");
        Assert.False(music.isPlaying);
        Assert.Equal("musicOff", Get<Image>("musicbutton").sprite.name);
        Assert.Equal(0, PlayerPrefs.GetInt("addMusic"));
    }

    [Fact]
    public void OneMusicObjectPlaysAfterTheMenuReturns()
    {
        Do("click playMusic", "click Play");
        var music = Get<AudioSource>("CurrentMusic");
        Assert.True(music.isPlaying);
        Do("click Back");
        // Returning to the menu must not add a second music source: the only AudioSource ending in
        // "Music" is the one already playing.
        Assert.Same(music, Assert.Single(Object.FindObjectsOfType<AudioSource>(), s => s.gameObject.name.EndsWith("Music")));
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void SettingsPanel()
    {
        Assert.False(Shown("settingsCanvas"));
        Do("click soundswitch", "click Settings");
        Assert.True(Shown("settingsCanvas"));
        Do("click close");
        Assert.False(Shown("settingsCanvas"));
        // Soundswitch, Settings and close each play buttonPress once sound is on, giving 3.
        Assert.Equal(3, Printed("[sound] buttonPress plays"));
    }

    [Fact]
    public void Play()
    {
        score.currentscore = 7;
        Do("click Play");
        Assert.Equal("Help", Scene);
        // Play moves to Help and resets the score from 7 to 0.
        Assert.Equal(0, score.currentscore);
    }
}
