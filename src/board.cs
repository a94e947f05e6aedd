/*
 * When a collider tagged Player enters, hides board1's sprite and shows board2's; nothing here
 * reverses this.
 */
using UnityEngine;

public class board : MonoBehaviour
{
	public GameObject board1;
	public GameObject board2;
	void OnTriggerEnter2D(Collider2D col){
        if (col.gameObject.transform.tag == "Player"){
            board1.GetComponent<SpriteRenderer>().enabled=false;
			board2.GetComponent<SpriteRenderer>().enabled=true;
        }
    }
}
