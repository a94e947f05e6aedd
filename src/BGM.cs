/*
 * Fades the attached audio source in while the tagged player's x lies between two child markers
 * named start and end, and fades it out and stops it once the player leaves that band. Start
 * caches the player, the source and both marker x values. Each frame Update runs the entry check,
 * the fade-in, the exit check and the fade-out, in that order.
 */
using UnityEngine;

public class BGM : MonoBehaviour
{
    public AudioSource bgm;
    public bool isPlay = false;

    public float startX;
    public float endX;

    public float speed;

    public Transform player;
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        bgm = GetComponent<AudioSource>();
        bgm.volume = 0;
        isPlay = false;
        startX = transform.Find("start").transform.position.x;
        endX  = transform.Find("end").transform.position.x;
        speed = 0.02f;
    }

    // Update is called once per frame
    void Update()
    {
        if(!isPlay){
            if(player.position.x >= startX && player.position.x <= endX){
                isPlay = true;
                bgm.Play();
            }
        }
        // Volume rises by speed per frame, not per second, so at 0.02 it takes about 15 frames to
        // reach the 0.3 cap.
        if( isPlay && bgm.volume < 0.3f){
            bgm.volume +=speed;
        }
        if(isPlay){
            // A player standing exactly on a marker passes the entry test above and also this exit
            // test, so isPlay can be set and cleared in the same frame.
            if(player.position.x <= startX || player.position.x >= endX){
                isPlay = false;
            }
        }
        if(!isPlay && bgm.volume >0){
            bgm.volume -= speed;
        }
        if(!isPlay && bgm.volume ==0){
            bgm.Stop();
        }
    }
}
