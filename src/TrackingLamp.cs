/*
 * Moves this object in the XY plane toward m_Target while the target's x lies between StartX and
 * EndX, and back toward its starting position otherwise. Each LateUpdate turns the current heading
 * toward that goal at a rate set by m_RotSpeed, drops the z part, and steps along it at a speed
 * that depends on distance to the target.
 */
using UnityEngine;
public class TrackingLamp : MonoBehaviour {

	void Awake(){
		m_timer = 0;
	}
	public float StartX;
	public float EndX;
	public float reboundtime;
	public float m_timer;
	public float m_speed;
	public float m_RotSpeed;
	public float a;
	public Transform m_Target;
	public Vector3 m_forward;
	public Vector3 OriginalPos;
	public Vector3 target;
	public Vector3 kuang;
	public Vector3 ren;
	// Use this for initialization
	void Start () {
		OriginalPos = transform.position;
	}

	private void LateUpdate() {
		ren = m_Target.transform.position;
		kuang = transform.position;
		if (m_Target.position.x >= StartX && m_Target.position.x <= EndX) {
			m_timer += Time.deltaTime;
			target = (m_Target.position - transform.position).normalized;
		}
		else {
			m_timer = 0;
			target = (OriginalPos - transform.position).normalized;
			// Once within 0.1 of OriginalPos on both x and y, the goal becomes a zero vector, so
			// the heading and the step come out as zero and the object stays put.
			if(Mathf.Abs(OriginalPos.x-transform.position.x)<=0.1f){
				if(Mathf.Abs(OriginalPos.y-transform.position.y)<=0.1f){
					target = new Vector3(0, 0, 0);
				}
			}
		}
		// a grows with the angle still to turn: for example, 90 degrees with m_RotSpeed 45 gives a
		// = 2, so Slerp moves deltaTime/2 of the way this frame.
		a = Vector3.Angle (transform.forward, target) / m_RotSpeed;
		if(a > 0.1 || a<-0.1){
			m_forward = Vector3.Slerp(transform.forward, target, Time.deltaTime/a).normalized;
		}
		else{
			m_speed+=2*Time.deltaTime;
		m_forward = Vector3.Slerp (transform.forward, target, 1).normalized;
		}
		m_forward.z = 0;
		// Within 0.1 of the target on both x and y the speed drops to 20; anywhere else it is 200.
		if (ren.x - kuang.x <= 0.1 && ren.x - kuang.x >= -0.1 && ren.y - kuang.y <= 0.1 && ren.y - kuang.y >= -0.1) {
			m_speed = 20;
		} else {
			m_speed = 200;
		}
		transform.position +=m_forward*m_speed*Time.deltaTime;
	}

	void OnCollisionEnter2D(Collision2D coll){
		
	}
}
