/*
 * Fades the attached source in, up to full volume, while the tagged player's y lies between the
 * end marker below and the start marker above, and fades it out and stops it once the player
 * leaves. The range test needs start above end. Volume moves by speed per frame, so at 0.02 a full
 * fade takes about 50 frames.
 */
using UnityEngine;

public class audio_wind : MonoBehaviour
{
    public AudioSource bgm;
    public bool isPlay = false;

    public float startY;
    public float endY;

    public float speed;

    public Transform player;
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        bgm = GetComponent<AudioSource>();
        bgm.volume = 0;
        isPlay = false;
        startY = transform.Find("start").transform.position.y;
        endY  = transform.Find("end").transform.position.y;
        speed = 0.02f;
    }

    // Update is called once per frame
    void Update()
    {
        if(!isPlay){
            if(player.position.y <= startY && player.position.y >= endY){
                isPlay = true;
                bgm.Play();
            }
        }
        if( isPlay && bgm.volume < 1){
            bgm.volume +=speed;
        }
        if(isPlay){
            if(player.position.y >= startY || player.position.y <= endY){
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
