using UnityEngine;

public class Electirc : MonoBehaviour
{
    public AudioSource m1;
    public AudioSource m2;
    public float interval;
    public float Timer;
    // Start is called before the first frame update
    void Start()
    {
        interval = 15;
        Timer  = Random.Range(0,10);
    
    }

    // Update is called once per frame
    void Update()
    {

        // Runs regardless of player position; this sound has no trigger.
        Timer +=Time.deltaTime;
        if(Timer >= interval){
            Timer =0;
            // Restarting from a random 0 to 9 makes the next wait 6 to 15 seconds instead of a
            // fixed 15.
            Timer  = Random.Range(0,10);

            if(Random.Range(0,10)<=5){
                m1.Play();
            }
            else if(Random.Range(0,10)<=5){
                m2.Play();
            }
        }

        
    }


}
