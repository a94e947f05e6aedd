using UnityEngine;

public class stairs : MonoBehaviour {

	public Transform t1;
	public Transform t2;
	public Transform t3;
	public Transform t4;
	// Use this for initialization
	void Start () {
		// Each step's Animator gets its own state value, 1 to 4, set once at start.
		t1.gameObject.GetComponent<Animator>().SetInteger("state",1);
		t2.gameObject.GetComponent<Animator>().SetInteger("state",2);
		t3.gameObject.GetComponent<Animator>().SetInteger("state",3);
		t4.gameObject.GetComponent<Animator>().SetInteger("state",4);

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
