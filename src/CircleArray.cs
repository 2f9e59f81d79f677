/*
 * Runs colour-matching rounds. randomize paints the master circle and deals new colours to the
 * splats until at least one splat matches, then restarts the countdown. Update runs only while
 * score.playAgain is true: it counts down and turns each click into a raycast. A matching circle
 * scores and deals a new round, while a wrong circle or an expired timer goes through messedUp,
 * which lights the next check mark and ends the game on the last one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class CircleArray : MonoBehaviour
{
    public GameObject[] circles;

    public Sprite[] theSplats;
    public GameObject[] checks;  
    bool matchFound = false;
    public GameObject background;
    public GameObject GOCanvas;
    public AudioSource tapSound;
    public AudioSource GOSound;
    public AudioSource MistakeSound;
    bool goEasy = false;
    bool gamePaused = false;
    public static int difficulty;
    public cameraShake camShake;
    public GameObject MasterCircle;
    /// <summary>
    /// Only indices 0 to 8 are drawn for the master and, below a score of 60, for the splats, so
    /// the last three colours appear only on splats from 60 on and never match the master.
    /// </summary>
    Color[] colours = { Color.red, Color.blue, Color.green, Color.yellow, new Color32(255, 128, 0, 255), Color.magenta, Color.white, Color.cyan, Color.grey, new Color32(255, 102, 102, 255), new Color32(0, 102, 204, 255), new Color32(255, 255, 153, 255) };
    float timeLimit = 5;
    void randomize()
    {
        MasterCircle.GetComponent<Renderer>().material.color = colours[UnityEngine.Random.Range(0, 9)];

        do
        {
            // The whole pass repeats until some splat matches, and below a score of 10 several
            // splats may share the master colour.
            matchFound = false;
            for (int i = 0; i < circles.Length; i++)
            {
                circles[i].GetComponent<SpriteRenderer>().sprite = theSplats[UnityEngine.Random.Range(0, 4)];

                circles[i].GetComponent<Renderer>().material.color = colours[UnityEngine.Random.Range(0, 9)];

                if (score.currentscore >= 60)
                {
                    circles[i].GetComponent<Renderer>().material.color = colours[UnityEngine.Random.Range(0, colours.Length)];
                }
                if (circles[i].GetComponent<Renderer>().material.color == MasterCircle.GetComponent<Renderer>().material.color)
                {
                    // From a score of 10, a second match steps i back and rerolls that splat, so
                    // the target ends up on a single splat.
                    if (score.currentscore >= 10 && matchFound)
                    {
                        i--;
                    }
                    matchFound = true;
                }
            } 
        } while (!matchFound);
        // difficulty counts seconds per round: with the slider at 2 (Normal) a round lasts two
        // seconds, Hard (1) gives one and Easy (3) three.
        timeLimit = difficulty;
    }
    void messedUp()
    {
        // Lights the first check that is still hidden, so each mistake uses one slot in array
        // order; if all are lit already, only the redeal below happens.
        for (int i = 0; i < checks.Length; i++)
        {
            if (!checks[i].activeSelf)
            {
                checks[i].SetActive(true);
                if (Menu.addSound)
                {
                    MistakeSound.Play();
                }
                Handheld.Vibrate();
                camShake.shakeCamera(0.03f, 0.5f);
                // Lighting the last check ends the game, and deadcount feeds the advert timing in
                // score.
                if (i == checks.Length - 1)
                {
                    score.deadcount++;
                    GOCanvas.SetActive(true);
                    if (Menu.addSound)
                    {
                        GOSound.Play();
                    }
                    // FindGameObjectsWithTag returns only active objects tagged circle, and
                    // circles is replaced by that list before each is hidden.
                    circles = GameObject.FindGameObjectsWithTag("circle");
                    foreach (GameObject circle in circles)
                    {
                        circle.SetActive(false);
                    }
                    Debug.Log("gameover");
                }
                break;
            }
        }
        // A new round is dealt after every mistake, including the one that ends the game, which
        // also restarts the countdown.
        randomize();
    }
    // Use this for initialization
    void Start()
    {
        GOCanvas.SetActive(false);
        background.GetComponent<Renderer>().material.color = new Color(0.94f, 0.81f, 0.99f);
        randomize();
    }
    // Update is called once per frame
    void Update()
    {
        //begin timer counter
        if (score.playAgain)
        {
            timeLimit -= Time.deltaTime;
            if (timeLimit <= 0)
            {
                messedUp();

            }
            //check to see if mouse was clicked
            if (Input.GetMouseButtonDown(0))
            {
                /*when the mouse is clicked, we check if the object being clicked on
                matches the colour. If so, score goes up. If not, it counts as a mistake*/
                Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Vector2 worldPoint2D = new Vector2(worldPoint.x, worldPoint.y);

                // A zero-length ray returns the collider lying under the touched point, if any.
                RaycastHit2D hit = Physics2D.Raycast(worldPoint2D, Vector2.zero);
                if (hit.collider != null)
                {
                    Debug.Log(hit.collider.gameObject.name);
                    if (hit.collider.gameObject.GetComponent<Renderer>().material.color == MasterCircle.GetComponent<Renderer>().material.color && hit.collider.gameObject.tag == "circle")
                    {

                        score.currentscore = score.currentscore + 1;
                        if (Menu.addSound)
                        {
                            tapSound.Play();
                        }
                        // At exactly 20 points every splat is sent TurnOn, which in wander starts
                        // its drifting.
                        if(score.currentscore == 20)
                        {
                            for (int i = 0; i < circles.Length; i++)
                            {
                                circles[i].SendMessage("TurnOn");
                            }
                           
                        }
                        randomize();
                    }
                    else if (hit.collider.gameObject.GetComponent<Renderer>().material.color != MasterCircle.GetComponent<Renderer>().material.color && hit.collider.gameObject.tag == "circle")
                    {
                        messedUp();
                    }
                }
            }
        }
    }
}
