/*
 * Plays bird sounds while the player is inside this trigger. Entering sets start; Update then adds
 * deltaTime to Timer and, each time it reaches interval, resets it and plays m1 or m2. Leaving
 * clears start but keeps Timer.
 */
using UnityEngine;

public class forest_birds : MonoBehaviour
{
    public AudioSource m1;
    public AudioSource m2;
    public float interval;
    public float Timer;

    public bool start;
    // Start is called before the first frame update
    void Start()
    {
        start = false;
        interval = 3;
        Timer  = Random.Range(0,4);
    }
    // Update is called once per frame
    void Update(){
        if(start){
            Timer +=Time.deltaTime;
            if(Timer >= interval){
                Timer =0;
                // The int overload returns 0 to 9, so m1 plays on six of ten outcomes.
                if(Random.Range(0,10)<=5){
                    m1.Play();
                }
                else{
                    m2.Play();
                }
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D col){
        if (col.gameObject.transform.tag == "Player"){
            start = true;
        }
    }
    private void OnTriggerExit2D(Collider2D col){
        if (col.gameObject.transform.tag == "Player"){
            start = false;
        }
    }

}
