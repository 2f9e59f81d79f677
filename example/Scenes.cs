// The host's part: the Menu, Help and Main scenes built in code the way their scene files would hold
// them, with the scripts' public fields filled. Sprites are blank placeholders that carry a name.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The GameObject constructor registers the object with the engine, so it is live at once; its
    /// Transform then gets the position.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    static T Make<T>(string name, float x = 0, float y = 0) where T : Component, new() => Make(name, x, y).AddComponent<T>();

    /// <summary>
    /// Four circles, circle1 to circle4, at x = 2i − 5, so -3, -1, 1 and 3, all on y = -4.
    /// </summary>
    static GameObject[] Circles() => Enumerable.Range(1, 4).Select(i => Make<Renderer>("circle" + i, 2 * i - 5, -4).gameObject).ToArray();

    public static void MenuScene()
    {
        var menu = Make<Menu>("Menu");
        menu.circles = Circles();
        menu.background = Make<Renderer>("background").gameObject;
        menu.soundOn = new Sprite("soundOn");
        menu.soundOff = new Sprite("soundOff");
        menu.musicOn = new Sprite("musicOn");
        menu.musicOff = new Sprite("musicOff");
        menu.soundbutton = Make<Image>("soundbutton").gameObject;
        // Both buttons start on their off sprites.
        menu.soundbutton.GetComponent<Image>().sprite = menu.soundOff;
        menu.musicbutton = Make<Image>("musicbutton").gameObject;
        menu.musicbutton.GetComponent<Image>().sprite = menu.musicOff;
        menu.buttonPress = Make<AudioSource>("buttonPress");
        menu.BackgroundMusic = Make<AudioSource>("BackgroundMusic").gameObject;
        // Setting value to 1 changes it from the slider's 0 and fires the event, but the listener
        // is added only afterwards, so building the scene calls no adjustDelay.
        menu.diffSlider = Make<Slider>("diffSlider");
        menu.diffSlider.maxValue = 3;
        menu.diffSlider.minValue = 1;
        menu.diffSlider.value = 1;
        // The lambda drops the new value and calls adjustDelay, as a slider's On Value Changed
        // entry would.
        menu.diffSlider.onValueChanged += _ => menu.adjustDelay();
        menu.settingsCanvas = Make("settingsCanvas");
    }

    public static void HelpScene()
    {
        var help = Make<HowToMenu>("HowToMenu");
        help.circles = Circles();
        help.buttonPress = Make<AudioSource>("buttonPress");
        help.paintcan1 = Make<Renderer>("paintcan1", -2, 2).gameObject;
        help.paintcan2 = Make<Renderer>("paintcan2", 2, 2).gameObject;
        help.splat1 = Make<SpriteRenderer>("splat1", -2, 0).gameObject;
        help.splat2 = Make<SpriteRenderer>("splat2", 2, 0).gameObject;
        help.sources = Make("sources");
    }

    public static void MainScene()
    {
        var controller = Make("GameController");
        var round = controller.AddComponent<CircleArray>();
        var points = controller.AddComponent<score>();
        // Six splats, circle1 to circle6: x = 3(i mod 3) − 3 gives -3, 0 and 3 in each row, the
        // first three at y = 1 and the rest at y = -2; i = 4, for example, gives circle5 at (0,
        // -2).
        round.circles = Enumerable.Range(0, 6).Select(i => Splat("circle" + (i + 1), 3 * (i % 3) - 3, i < 3 ? 1 : -2)).ToArray();
        round.theSplats = Enumerable.Range(1, 4).Select(i => new Sprite("splat" + i)).ToArray();
        // check1 to check3 sit at x -1, 0 and 1 and stay hidden until the scripts show them.
        round.checks = Enumerable.Range(1, 3).Select(i => Make("check" + i, i - 2, 6)).ToArray();
        foreach (var check in round.checks) check.SetActive(false);
        round.MasterCircle = Make<SpriteRenderer>("MasterCircle", 0, 4).gameObject;
        // The collider lets a tap on MasterCircle hit it through Physics2D.Raycast.
        round.MasterCircle.AddComponent<Collider2D>();
        round.background = Make<Renderer>("background").gameObject;
        round.GOCanvas = Make("GOCanvas");
        points.ResumeCanvas = Make("ResumeCanvas");
        round.tapSound = Make<AudioSource>("tapSound");
        round.GOSound = Make<AudioSource>("GOSound");
        round.MistakeSound = Make<AudioSource>("MistakeSound");
        var camera = Make<Camera>("camera");
        // Camera.main finds the camera by this tag.
        camera.gameObject.tag = "MainCamera";
        round.camShake = camera.gameObject.AddComponent<cameraShake>();
        points.scoreText = Make<Text>("scoreText", -2, 7);
        points.highscoreText = Make<Text>("highscoreText", 2, 7);
    }

    /// <summary>
    /// Each splat is tagged circle for FindGameObjectsWithTag, gets a collider of radius 0.5 for
    /// taps, and gets a body that the frame moves by its velocity.
    /// </summary>
    static GameObject Splat(string name, float x, float y)
    {
        var splat = Make<SpriteRenderer>(name, x, y).gameObject;
        splat.tag = "circle";
        splat.AddComponent<Collider2D>();
        splat.AddComponent<Rigidbody2D>();
        splat.AddComponent<wander>();
        return splat;
    }
}
