using UnityEngine;

public class StartButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The scene starts frozen until btn_start sets timeScale back to 1.
        Time.timeScale = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void btn_start()
    {
        Time.timeScale = 1f;
        
    }
}
