/*
 * Drives the main menu. It restores the difficulty slider and the sound and music switches from
 * PlayerPrefs, keeps a single background music object alive across scene loads, and recolours the
 * decorative circles once per second. The slider, switches and buttons call the public methods,
 * which write each choice back to PlayerPrefs and to the statics CircleArray.difficulty and
 * Menu.addSound that the game scene reads.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public GameObject[] circles;
    public GameObject background;
    public bool sound;
    public bool currentSoundmode;
    public GameObject soundbutton;
    public GameObject musicbutton;
    public Sprite soundOn;
    public Sprite soundOff;
    public Sprite musicOn;
    public Sprite musicOff;
    public static bool addSound;
    bool addMusic;
    public AudioSource buttonPress;
    public GameObject BackgroundMusic;
    Color[] colours = { Color.red, Color.blue, Color.green, Color.yellow, new Color32(76, 0, 153, 255), Color.magenta, Color.white, Color.cyan, Color.grey };
    public Slider diffSlider;
    public GameObject settingsCanvas;
    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 for a missing key, so a value of 0 marks the first launch.
        if (PlayerPrefs.GetInt("HasPlayed") == 0)
        {
            // Setting the slider value fires its change handler, adjustDelay, which stores
            // difficulty and "diff" on the first run.
            diffSlider.value = 2;
            PlayerPrefs.SetInt("HasPlayed", 1);
        }
        else
        {
            CircleArray.difficulty = PlayerPrefs.GetInt("diff");
            diffSlider.value = CircleArray.difficulty;
        }
        Debug.Log("difficulty = " + CircleArray.difficulty);
        settingsCanvas.SetActive(false);
        // Missing keys also read as 0, so sound and music start switched off.
        addSound = PlayerPrefs.GetInt("addSound") == 1;
        addMusic = PlayerPrefs.GetInt("addMusic") == 1;
        
        InvokeRepeating("waittoChange", 1, 1);
        sound = addSound;
        // Only the on sprites are assigned here; when a switch is off the button keeps the sprite
        // the scene gives it.
        if (PlayerPrefs.GetInt("addSound") == 1)
        {
            soundbutton.GetComponent<Image>().sprite = soundOn;
            
        }if(PlayerPrefs.GetInt("addMusic") == 1)
        {
            musicbutton.GetComponent<Image>().sprite = musicOn;
            BackgroundMusic.GetComponent<AudioSource>().Play();

        }
        // An object named CurrentMusic survives from an earlier visit to the menu, so this scene's
        // copy is destroyed and the old one reused. On the first visit the scene's object is
        // renamed so later visits find it, and either way it is kept through scene loads.
        if (GameObject.Find("CurrentMusic"))
        { 
            Destroy(BackgroundMusic);
            BackgroundMusic = GameObject.Find("CurrentMusic");
        }
        else if (GameObject.Find("BackgroundMusic"))
        {
            BackgroundMusic = GameObject.Find("BackgroundMusic");
            BackgroundMusic.name = "CurrentMusic";
        }
        DontDestroyOnLoad(BackgroundMusic);

    }
    public void adjustDelay()
    {
            // RoundToInt keeps the stored difficulty whole, e.g. a slider at 2.4 stores 2, which
            // score then uses in its high score key.
            CircleArray.difficulty = Mathf.RoundToInt(diffSlider.value);
        PlayerPrefs.SetInt("diff", CircleArray.difficulty);
    }
    public void soundswitch()
    {
        sound = !sound;
        // The click sound plays only when switching sound on, as addSound is already false on the
        // way off.
        if (sound)
        {
            soundbutton.GetComponent<Image>().sprite = soundOn;
            addSound = true;
            if (addSound)
            {
                buttonPress.Play();
            }

            PlayerPrefs.SetInt("addSound", addSound ? 1 : 0);
        }
        if(!sound)
        {
            soundbutton.GetComponent<Image>().sprite = soundOff;
            addSound = false;
            PlayerPrefs.SetInt("addSound", addSound ? 1 : 0);
        }
    }
    // Update is called once per frame
    void Update()
    {
       
    }
    public void playMusic()
    {
        // Relies on Start having named the music object CurrentMusic, since GameObject.Find
        // returns null when no object has that name.
        BackgroundMusic = GameObject.Find("CurrentMusic");
        if (!BackgroundMusic.GetComponent<AudioSource>().isPlaying)
        {
            BackgroundMusic.GetComponent<AudioSource>().Play();
                musicbutton.GetComponent<Image>().sprite = musicOn;
                if (addSound)
                {
                    buttonPress.Play();
                }
            PlayerPrefs.SetInt("addMusic", 1);
        }
        else if(BackgroundMusic.GetComponent<AudioSource>().isPlaying){
            if (addSound)
            {
                buttonPress.Play();
            }
            BackgroundMusic.GetComponent<AudioSource>().Stop();
                musicbutton.GetComponent<Image>().sprite = musicOff;
            PlayerPrefs.SetInt("addMusic", 0);
        }
    }
    public void close()
    {
        settingsCanvas.SetActive(false);
        if (addSound)
        {
            buttonPress.Play();
        }
    }
    public void Settings()
    {
        if (addSound)
        {
            buttonPress.Play();
        }
        settingsCanvas.SetActive(true);
    }
    public void Play()
    {
        SceneManager.LoadScene("Help", LoadSceneMode.Single);
        // The score is cleared here so the next game starts from 0.
        score.currentscore = 0;
        if (addSound)
        {
            buttonPress.Play();
        }
        
    }
    void waittoChange()
    {
        for (int i = 0; i < circles.Length; i++)
        {
            circles[i].GetComponent<Renderer>().material.color = colours[UnityEngine.Random.Range(0, colours.Length)];
        }
    }

}
