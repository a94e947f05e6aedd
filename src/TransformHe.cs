/*
 * Squashes this object to half its height while a Player-tagged collider is inside its trigger.
 */
using UnityEngine;

public class TransformHe : MonoBehaviour {

	private Vector3 origin_scale;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.transform.tag == "Player") {
			// The scale is saved on each entry, so exit restores whatever scale was current at the
			// last entry.
			origin_scale = this.gameObject.transform.localScale;

			this.transform.localScale = new Vector3 (origin_scale.x, origin_scale.y/2f, origin_scale.z);
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.transform.tag == "Player") {
			this.transform.localScale = origin_scale;
		}
	}
}
