/*
 * Chooses the opening UI state from the active scene's name. In FirstScene it shows the intro
 * objects, freezes game time and hides canvas1; in any other scene it sets time back to normal and
 * shows canvas1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class GameStart : MonoBehaviour
{
    public GameObject canvas1;
    public GameObject FirstScene;
    public GameObject BackGround;
    public GameObject Text;
    // Start is called before the first frame update
    void Start()
    {
        if (SceneManager.GetActiveScene().name == "FirstScene")
        {
            StartFirst();
        }
        else
        {
            StartOther();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartFirst()
    {
        FirstScene.SetActive(true);
        BackGround.SetActive(true);
        Text.SetActive(true);
        // With timeScale 0, Time.deltaTime is 0, so every script that scales its motion by it,
        // such as Mover and the rotators, stands still while it stays 0.
        Time.timeScale = 0;
        canvas1.SetActive(false);
    }

    public void StartOther()
    {
        Time.timeScale = 1;
        canvas1.SetActive(true);
    }
}
