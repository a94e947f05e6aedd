using UnityEngine;

public class StartPlay : MonoBehaviour {
	public GameObject player1;
	public Animator anim;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void PlayIdle(){
		// Looks the character up by name on every call, so it must be named chr_gesso.
		GameObject.Find ("chr_gesso").GetComponent<Animator> ().Play ("Idle");
	}
}
