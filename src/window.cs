/*
 * When the Player enters, sets the child sprite's isTransform animation bool and gives the player
 * a single push upward and sideways, against the sign of its x scale. It clears the bool when the
 * player leaves.
 */
using UnityEngine;

public class window : MonoBehaviour {

	public float x_speed;
	public float y_speed;
	public Transform m_window;
	public Animator m_animator;
	public Vector3 _velocity;
	public Prime31.CharacterController2D _controller;
	public Transform player;
	public bool istrigger;
	// Use this for initialization
	void Start () {
		// Takes the first Player-tagged object, and needs a child named sprite carrying an
		// Animator.
		player = GameObject.FindGameObjectWithTag("Player").transform;
		m_window = transform.Find("sprite");
		m_animator = m_window.gameObject.GetComponent<Animator>();
		_controller = player.gameObject.GetComponent<Prime31.CharacterController2D>();
		x_speed = 40;
		y_speed = 10;
		_velocity = new Vector3 (0,0,0);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.transform.gameObject.tag == "Player") {
			m_animator.SetBool("isTransform", true);
			// The velocity is cleared on each entry, so pushes do not build up across entries.
			_velocity = new Vector3 (0,0,0);
			// An x scale of exactly 0 matches neither branch, so no push is applied.
			if (player.localScale.x > 0) {
				_velocity.x += -x_speed;
				_velocity.y += y_speed;
			}
			else if(player.localScale.x <0){
				_velocity.x += x_speed;
				_velocity.y += y_speed;
			}
			// This is a single move on entry: with x_speed 40 at 60 frames per second it shifts
			// the player about 0.67 units sideways.
			_controller.move (_velocity*Time.deltaTime);
		}
	}
	void OnTriggerExit2D(Collider2D col){
		if (col.transform.gameObject.tag == "Player") {
			m_animator.SetBool("isTransform", false);
		}
	}

}
