/*
 * Sets the Animator's start bool to false at startup and to true when a Player enters; nothing
 * here sets it back to false.
 */
using UnityEngine;

public class ship_rotate : MonoBehaviour {
	public Animator _animator;
	// Use this for initialization
	void Start () {
		_animator = this.gameObject.GetComponent<Animator>();
		_animator.SetBool ("start", false);
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.transform.tag == "Player") {
			_animator.SetBool ("start", true);
		}
		
	}
		
}
