using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the how-to screen: example colours, credits toggle and scene navigation.
/// </summary>
public class HowToMenu : MonoBehaviour
{

    public GameObject[] circles;
    public AudioSource buttonPress;
    public GameObject paintcan1;
    public GameObject paintcan2;
    public GameObject splat1;
    public GameObject splat2;
    public GameObject sources;
    Color[] colours = { Color.red, Color.blue, Color.green, Color.yellow, new Color32(76, 0, 153, 255), Color.magenta, Color.white, Color.cyan, Color.grey };

    // Use this for initialization
    void Start()
    {
        // Reshuffles the background circle colours once a second, starting one second after load.
        InvokeRepeating("waittoChange", 1, 1);
        paintcan1.GetComponent<Renderer>().material.color = Color.magenta;
        paintcan2.GetComponent<Renderer>().material.color = Color.magenta;
        splat1.GetComponent<Renderer>().material.color = Color.green;
        splat2.GetComponent<Renderer>().material.color = Color.magenta;
        sources.SetActive(false);
    }

    //skips the how to menu
    public void skip()
    {
        // Loading is Single mode, so the current scene unloads; the click sound may be cut off
        // with it.
        SceneManager.LoadScene("Main", LoadSceneMode.Single);

        if (Menu.addSound)
        {
            buttonPress.Play();
        }
    }
    //takes the player back to the main menu
    public void Back()
    {
        SceneManager.LoadScene("Menu", LoadSceneMode.Single);
        if (Menu.addSound)
        {
            buttonPress.Play();
        }
    }
    //loads or removes the credits
    public void Credits(bool newValue)
    {
        // The argument is not read; each call flips the credits panel.
        sources.SetActive(!sources.activeSelf);
        if (Menu.addSound)
        {
            buttonPress.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    //change the colours of the background circles
    void waittoChange()
    {
        for (int i = 0; i < circles.Length; i++)
        {
            // The upper bound is exclusive, so all nine palette entries can be chosen.
            circles[i].GetComponent<Renderer>().material.color = colours[UnityEngine.Random.Range(0, colours.Length)];
        }
    }
}
