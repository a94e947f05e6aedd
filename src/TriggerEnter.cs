/*
 * Hides every descendant transform by zeroing its scale, shows them at their saved scales when a
 * Player enters the trigger, and hides them again static_time seconds later.
 */
using System.Collections.Generic;
using UnityEngine;

public class TriggerEnter : MonoBehaviour {
	private float m_time;
	public bool start;
	public float static_time;
	public Transform[] grandFa;
	private List<Vector3> old_vector = new List<Vector3>();
	private int i;
	// Use this for initialization
	void Start () {
		m_time=0;
		start = false;
		// Start overrides any inspector value with 2 seconds.
		static_time = 2f;
		// The array includes this object's own transform at index 0, which is why index 0 is
		// skipped everywhere and never zeroed; old_vector uses the same order.
		grandFa = GetComponentsInChildren<Transform>(true);
		i = 0;
		foreach (Transform t in grandFa) {
			old_vector.Add(t.gameObject.transform.localScale);
			if(i!=0){
				t.gameObject.transform.localScale = new Vector3(0,0,0);
			}
			i++;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (start) {
			m_time += Time.deltaTime;
		}
		if (m_time >= static_time) {
			grandFa = GetComponentsInChildren<Transform> (true);
			i = 0;
			foreach (Transform t in grandFa) {
				if (i != 0) {
					t.gameObject.transform.localScale = new Vector3 (0, 0, 0);
				}
				i++;
			}
			m_time = 0;
			start = false;
		}

	}
	void OnTriggerEnter2D(Collider2D collider){
		if (collider.transform.tag == "Player") {
			i = 0;
			foreach (Transform t in grandFa) {
				if (i != 0) {
					t.gameObject.transform.localScale = old_vector [i];
				}
				i++;
			}
			// Re-entering while already shown does not reset m_time, so hiding still happens
			// static_time after the first entry.
			start = true;
		}
	}
}
