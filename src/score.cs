/*
 * Holds the shared score and the count of finished games, shows the score and the high score for
 * the current difficulty, and handles the game-over buttons. Back and Retry leave at once, except
 * on the second game over of every three, when a Unity Ads video plays first. HandleAdResult sets
 * flags that Update polls, so the scene changes once the video has closed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class score : MonoBehaviour
{
    public static int currentscore;
    public int highscore;
    public Text scoreText;
    public Text highscoreText;
    public static bool replay = false;
    public static bool playAgain = true;
    bool adSeen, adSeenForMenu;
    bool doneAdforMenu = false;
    public GameObject ResumeCanvas;
    public static int deadcount = 0;
    // Use this for initialization
    void Start()
    {
        //get the score from the player prefs, updates the high score so it can be displayed.
        currentscore = PlayerPrefs.GetInt("score");       
        // After a retry playAgain is false, so the new scene opens with the resume canvas and
        // CircleArray paused until wait is called.
        ResumeCanvas.SetActive(!playAgain);
        // High scores are kept per difficulty, e.g. with diff 2 the key is highscore2.
        highscore = PlayerPrefs.GetInt("highscore" + PlayerPrefs.GetInt("diff"));
    }
    //the advertisment script where an advert is given up to twice per game depending on the result of the game.
    public void AdvertismentScript(bool GoBack)
    {
        // Without a ready ad the chosen scene loads at once, with the score reset on a replay.
        if (Advertisement.IsReady() == false)
        {
            if (GoBack)
            {
                SceneManager.LoadScene("Menu", LoadSceneMode.Single);
                
            }
            else
            {
                currentscore = 0;
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
                
            }
        }
        else
        {
            if (GoBack)
            {
                Advertisement.Show("video", new ShowOptions() { resultCallback = HandleAdResult });
                doneAdforMenu = true;
            }
            else
            {
                Advertisement.Show("video", new ShowOptions() { resultCallback = HandleAdResult });
            }
        }
    }
    public void Back()
    {
        // deadcount is static and grows by one per game over, and Update resets it from 3 to 0. An
        // ad is therefore offered after the 2nd, 5th, 8th game over and so on.
        if (deadcount == 2)
        {
            AdvertismentScript(true);
        }
        else
        {
            SceneManager.LoadScene("Menu", LoadSceneMode.Single);
        }
    }
    public void Retry()
    {
        playAgain = false;
        if (deadcount == 2)
        {
            AdvertismentScript(false);
        }
        else
        {
            currentscore = 0;
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
    private void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("load game");
                adSeen = true;
                if (doneAdforMenu)
                {
                    adSeenForMenu = true;
                }
                playAgain = false;
                break;
            case ShowResult.Skipped:
                Debug.Log("load game");
                adSeen = true;
                if (doneAdforMenu)
                {
                    adSeenForMenu = true;
                }
                playAgain = false;
                break;
            // A failed ad sets no flag, so Update starts no scene change.
            case ShowResult.Failed:
                Debug.Log("Failed to launch Ad");
                break;
        }
    }
    public void wait()
    {
        playAgain = true;
        ResumeCanvas.SetActive(false);
    }
    void Awake()
    {
        // Awake runs before Start, so Start reads back this same value and the static score is
        // unchanged by the round trip.
        PlayerPrefs.SetInt("score", currentscore);
    }
    void Update()
    {
        if(deadcount == 3)
        {
            deadcount = 0;
        }
        scoreText.text = "Score: " + currentscore;
        // The menu flag is checked first, so an ad started from Back returns to the menu rather
        // than replaying.
        if (adSeenForMenu)
        {
            if (!Advertisement.isShowing)
            {
                SceneManager.LoadScene("Menu", LoadSceneMode.Single);
                
            }
        }
        else if (adSeen)
        {
            if (!Advertisement.isShowing)
            {
                currentscore = 0;
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
                
            }
        }
        // A new best is saved as soon as it is passed; a diff outside 1 to 3 leaves the label text
        // unchanged.
        if (currentscore > highscore)
        {
            highscore = currentscore;
            PlayerPrefs.SetInt("highscore" + PlayerPrefs.GetInt("diff"), highscore);
            switch (PlayerPrefs.GetInt("diff"))
            {
                case 1:
                    highscoreText.text = "HighScore on Hard: " + highscore;
                    break;
                case 2:
                    highscoreText.text = "HighScore on Normal: " + highscore;
                    break;
                case 3:
                    highscoreText.text = "HighScore on Easy: " + highscore;
                    break;
            }

        }
        else
        {
            switch (PlayerPrefs.GetInt("diff"))
            {
                case 1:
                    highscoreText.text = "HighScore on Hard: " + highscore;
                    break;
                case 2:
                    highscoreText.text = "HighScore on Normal: " + highscore;
                    break;
                case 3:
                    highscoreText.text = "HighScore on Easy: " + highscore;
                    break;
            }
        }
    }
}
