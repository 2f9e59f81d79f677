/*
 * Plays the Help scene that Play opens from the menu. It checks the starting paint colours, that
 * every background circle is recoloured within a second, that Credits shows and then hides the
 * sources object, and that Back and then Play and skip lead to Main.
 */
using UnityEngine;
using Xunit;

public class HelpTests : Game
{
    [Fact]
    public void HowToScreen()
    {
        Do("click Play");
        Assert.Equal(Color.magenta, Colour(GameObject.Find("paintcan1")));
        Assert.Equal(Color.magenta, Colour(GameObject.Find("paintcan2")));
        Assert.Equal(Color.green, Colour(GameObject.Find("splat1")));
        Assert.Equal(Color.magenta, Colour(GameObject.Find("splat2")));
        Assert.True(Recoloured(Get<HowToMenu>("HowToMenu").circles, "wait 1"));
        Assert.False(Shown("sources"));
        Do("click Credits true");
        Assert.True(Shown("sources"));
        Do("click Credits true");
        Assert.False(Shown("sources"));
        Do("click Back");
        Assert.Equal("Menu", Scene);
        Do("click Play", "click skip");
        Assert.Equal("Main", Scene);
    }
}
