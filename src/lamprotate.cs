using UnityEngine;

public class lamprotate : MonoBehaviour {
	public Transform target;
	public float lastRotation;
	// Use this for initialization
	void Start () {
		lastRotation = target.rotation.z;
	}
	
	// Update is called once per frame
	void Update () {
		// rotation.z is a quaternion component, not an angle; 80 scales its per-frame change.
		this.transform.Rotate (0, 0, 80 * (lastRotation - target.rotation.z));
		lastRotation = target.rotation.z;
	}
}
