/*
 * Plays one-shot sounds from two child audio sources in response to the attached Animator's bool
 * parameters. Each sound has a latch. The transform sound plays once when Up is set while IsGround
 * is off, and re-arms only in an idle state without Move or Up. The climb sound plays once when
 * Climb turns on, and re-arms when Climb is off and Idle is on.
 */
using UnityEngine;

public class audio_player : MonoBehaviour
{
    public AudioSource a_climb;
    public AudioSource a_transform;
    public Animator m_animator;
    public bool isTransform = false;
    public bool isClimb = false;
    // Start is called before the first frame update
    void Start()
    {
        isTransform = false;
        isClimb = false;
        m_animator = GetComponent<Animator>();
        a_climb = transform.Find("audio_climb").GetComponent<AudioSource>();
        a_transform = transform.Find("audio_transform").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(m_animator.GetBool("Up")&& !m_animator.GetBool("IsGround")){
            if(!isTransform){
                a_transform.Play();
                isTransform  =true;
            }
        }
        else if(m_animator.GetBool("Idle")&&!m_animator.GetBool("Move")&&!m_animator.GetBool("Up")){
            isTransform = false;
        }
        if(m_animator.GetBool("Climb")==true){
            if(! isClimb){
                isClimb = true;
                a_climb.Play();
            }
        }
        else if(m_animator.GetBool( "Climb") == false && m_animator.GetBool("Idle")==true){
            isClimb = false;
        }
    }
}
