using UnityEngine;

public class Contienue : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Restores time only. Hiding the pause canvas is left to other bindings.
    /// </summary>
    public void btn_continue()
    {
        Time.timeScale = 1f;
        
    }
}
