using UnityEngine;

public class Quit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void btn_quit()
    {
        // Has no effect in the editor, only in a built player.
        Application.Quit();
    }
}
