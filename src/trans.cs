/*
 * Runs a shrinking mask transition. gameStart shows the object at scale 4 with a _Mask texture
 * scale of 99. Each Update then eases that scale toward -1, and once the value read back has gone
 * negative it hides the object and resets the mask to 1.
 */
using UnityEngine;

public class trans : MonoBehaviour {

	public Vector2 scale;
	public bool Big;
	public float scaleX;
	public float sishu;
	public float offsetX;
	public float tx;
	public float r;
	public bool ifStart;
	// Use this for initialization
	void Start () {
		Big = true;
		sishu = 0.1f;
		tx = 20.48f;
		r = 10f;
		ifStart = false;
		gameObject.transform.localScale = new Vector3 (0, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
		if (ifStart) {
			scale = GetComponent<Renderer> ().material.GetTextureScale ("_Mask");
			offsetX = GetComponent<Renderer>().material.GetTextureOffset ("_Mask").x;
			scaleX = scale.x;
			// This checks the value read back from the material, that is, the previous frame's
			// result, so one negative scale is applied before the reset happens.
			if (scale.x < 0) { 
				ifStart = false;
				gameObject.transform.localScale = new Vector3 (0, 0, 0);
				scaleX = 1;
				offsetX = -(scaleX - 1) / 2;
				GetComponent<Renderer> ().material.SetTextureOffset ("_Mask", new Vector2 (offsetX, offsetX));
				GetComponent<Renderer> ().material.SetTextureScale ("_Mask", new Vector2 (scaleX, scaleX));
				return;
			}
			// A factor of 0.1 closes 10% of the remaining gap each frame: from 99 the next value
			// is 89, so the speed depends on frame rate.
			scaleX =  Mathf.Lerp (scaleX, -1f, sishu);
			offsetX = -(scaleX - 1) / 2;
			GetComponent<Renderer>().material.SetTextureOffset ("_Mask", new Vector2(offsetX,offsetX));
			GetComponent<Renderer>().material.SetTextureScale ("_Mask", new Vector2 (scaleX, scaleX));
		}
	}

	public void gameStart(){
		ifStart = true;
		gameObject.transform.localScale = new Vector3 (4, 4, 4);
		scaleX = 99;
		// The offset keeps the mask centred: scale 99 gives offset -49, so UVs 0..1 map to
		// -49..50, centred on 0.5.
		offsetX = -(scaleX - 1) / 2;
		GetComponent<Renderer> ().material.SetTextureOffset ("_Mask", new Vector2 (offsetX, offsetX));
		GetComponent<Renderer> ().material.SetTextureScale ("_Mask", new Vector2 (scaleX, scaleX));

	}
	/// <summary>
	/// Returns the last scaleX computed, which is 1 after a finished transition.
	/// </summary>
	public float GetScale(){
		return scaleX;
	}

}
