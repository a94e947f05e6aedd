using UnityEngine;

public class PrefebsDeal : MonoBehaviour
{
    public bool ClickFirst;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ClickStart()
    {
        
    }
    public void ClickLevel()
    {
        // PlayerPrefs keeps FirstStart = 1 across runs of the game.
        PlayerPrefs.SetInt("FirstStart", 1);
    }

    public void IfClickFirst()
    {
    }
}
