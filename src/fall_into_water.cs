using UnityEngine;

public class fall_into_water : MonoBehaviour
{
    public AudioSource m1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
     void OnTriggerEnter2D(Collider2D col){
        // The isPlaying check keeps repeated entries from restarting the splash mid-clip.
        if (col.gameObject.transform.tag == "Player" && !m1.isPlaying){
            m1.Play();
        }
    }
}
