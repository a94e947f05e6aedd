/*
 * Tints five UI Images cyan while this object is at or left of the CameraLeftPosition x, and white
 * while it is right of it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIColorChange : MonoBehaviour {
	public Vector3 Left;
	public GameObject ui1;
	public GameObject ui2;
	public GameObject ui3;
	public GameObject ui4;
	public GameObject ui5;
	public bool  ifPaintcyan;
	public bool ifPainWhile;
	// Use this for initialization
	void Start () {
		

		// The reference x is read once here, so later moves of CameraLeftPosition are not
		// followed.
		Left = GameObject.Find ("CameraLeftPosition").transform.position;
		ifPaintcyan = false;
		ifPainWhile = false;
	}
	
	// Update is called once per frame
	void Update () {
		// The two flags make each colour get painted once per crossing, not every frame; at
		// exactly Left.x the cyan branch is checked first.
		if (transform.position.x <= Left.x && ifPaintcyan == false) {
			Paintcyan ();
		} else if (transform.position.x >= Left.x && ifPainWhile == false) {
			PaintWhite ();
		}
	}
	void Paintcyan(){
		ui1.GetComponent<Image> ().color = Color.cyan;
		ui2.GetComponent<Image> ().color = Color.cyan;
		ui3.GetComponent<Image> ().color = Color.cyan;
		ui4.GetComponent<Image> ().color = Color.cyan;
		ui5.GetComponent<Image> ().color = Color.cyan;
		// Setting one flag and clearing the other lets the opposite paint run on the next
		// crossing.
		ifPaintcyan = true;
		ifPainWhile = false;
	}
	void PaintWhite(){
		ui1.GetComponent<Image> ().color = Color.white;
		ui2.GetComponent<Image> ().color = Color.white;
		ui3.GetComponent<Image> ().color = Color.white;
		ui4.GetComponent<Image> ().color = Color.white;
		ui5.GetComponent<Image> ().color = Color.white;
		ifPaintcyan = false;
		ifPainWhile = true;
	}
}
