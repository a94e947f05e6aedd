using UnityEngine;

public class Pause : MonoBehaviour
{
    public GameObject pauseCanvas;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void btn_pause()
    {
        // Freezes scaled time; Update still runs, so UI input keeps working.
        Time.timeScale = 0f;
        pauseCanvas.SetActive(true);
    }
}
