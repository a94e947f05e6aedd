/*
 * Raises this platform at speed.y units per second, up to totalHight, while a Player is in its
 * trigger, carrying the player along. After the player leaves, it lowers the platform again.
 */
using UnityEngine;
using Prime31;


public class TurboDrop : MonoBehaviour {
	public bool ascend;
	public bool attach;
	public float nowHight;
	public float totalHight;
	public Vector3 speed;
	public Transform player;
	public CharacterController2D _controller;
	// Use this for initialization
	void Start () {
		ascend = false;
		attach = false;
		nowHight = 0;
		totalHight = 15f;
		speed = new Vector3 (0f,20f,0f);
		// The player is found by object name, so a scene without chr_gesso fails here.
		player = GameObject.Find ("chr_gesso").transform;
		_controller = player.gameObject.GetComponent<CharacterController2D> ();

	}
	
	void FixedUpdate () {
		// nowHight tracks the height above the start point, and lowering stops once it reaches 0
		// or below.
		if(ascend == true && nowHight <=totalHight){
			this.transform.position += speed * Time.deltaTime;
			nowHight += speed.y*Time.deltaTime;
			if(attach==true){
				// In the last 0.5 units the player also gets a controller move of 0.8 times the
				// platform step, on top of the direct position shift.
				if(nowHight >= totalHight - 0.5f){
					_controller.move(speed*0.8f*Time.deltaTime);
				}
				player.position += speed * Time.deltaTime;

			}
		}
		if(ascend == false && nowHight>0){
			this.transform.position -= speed*Time.deltaTime;
			nowHight -= speed.y*Time.deltaTime;
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.transform.tag == "Player"){
			ascend = true;
			attach = true;
		}
	}

	void OnTriggerExit2D(Collider2D col){
		if(col.transform.tag == "Player"){
			ascend = false;
			attach = false;
		}
	}
}
