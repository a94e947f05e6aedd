using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelChoose : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LoadLevel1()
    {
        // Scenes load by build index; 0, 1 and 2 must match the build order of the three levels.
        SceneManager.LoadScene(0);
    }
    public void LoadLevel2()
    {
        SceneManager.LoadScene(1);
    }
    public void LoadLevel3()
    {
        SceneManager.LoadScene(2);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
