/*
 * While a Player whose Animator has Up set to true stays in the trigger, pushes it through its
 * CharacterController2D along the configured direction, and calls Mover.SetWind each frame.
 */
using UnityEngine;
using Prime31;

public class wind : MonoBehaviour {
	public float dirctionX;
	public float dirctionY;
	public float dirctionZ;
	public float windSpeed=0.1f;
	private Vector3 wind_direction;
	private Animator m_animator;
	private float m_time;
	public float ChangeTime;
	// Use this for initialization
	void Start () {
		m_time = 0;
		ChangeTime = 1;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerStay2D(Collider2D c){
		if (c.transform.gameObject.tag == "Player") {
			m_animator = c.GetComponent<Animator>();
			if(m_animator.GetBool("Up")==true){
				if(m_time<=ChangeTime){
					m_time+=Time.deltaTime;
				}
				// The y part adds a fixed -1.5 that is not scaled by windSpeed or deltaTime, and
				// the whole vector is multiplied by deltaTime again when moved.
				wind_direction = new Vector3 (dirctionX * windSpeed * Time.deltaTime, dirctionY * windSpeed * Time.deltaTime-1.5f, dirctionZ);
				c.gameObject.GetComponent<Mover>().SetWind();
				c.gameObject.GetComponent<CharacterController2D>().move(wind_direction*Time.deltaTime);
			}
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		// m_time resets on entry and exit of any collider, not only the Player.
		m_time = 0;
	}
	void OnTriggerExit2D(Collider2D other){
		m_time = 0;
	}
}
