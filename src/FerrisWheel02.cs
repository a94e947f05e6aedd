/*
 * Drives a nested rotation. The root turns at speed degrees per second about z, the two sub-wheels
 * turn at twice that speed the other way, and the six seats turn forward at speed. Start finds
 * every child by path under this object and sets speed to 5, replacing any Inspector value.
 */
using UnityEngine;

public class FerrisWheel02 : MonoBehaviour
{
    public float speed;
    public Transform wheel01;
    public Transform seat01;
    public Transform seat02;
    public Transform seat03;
    public Transform wheel02;
    public Transform seat05;
    public Transform seat04;
    public Transform seat06;
    // Start is called before the first frame update
    void Start()
    {
        speed= 5f;
        wheel01 = transform.Find("wheel01");
        wheel02 = transform.Find("wheel02");
        seat01 = transform.Find("wheel01/seat01");
        seat02 = transform.Find("wheel01/seat02");
        seat03 = transform.Find("wheel01/seat03");
        seat04 = transform.Find("wheel02/seat04");
        seat05 = transform.Find("wheel02/seat05");
        seat06 = transform.Find("wheel02/seat06");
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 0, speed * Time.deltaTime);
        // A sub-wheel's net world turn is speed - 2·speed = -speed, so at speed 5 it spins at 5°/s
        // against the root.
        wheel01.Rotate(0, 0, -2 * speed * Time.deltaTime);
        wheel02.Rotate(0, 0, -2 * speed * Time.deltaTime);
        // Seats net speed - 2·speed + speed = 0, cancelling both parents' turns so they keep their
        // world orientation.
        seat01.Rotate(0, 0, speed * Time.deltaTime);
        seat02.Rotate(0, 0, speed * Time.deltaTime);
        seat03.Rotate(0, 0, speed * Time.deltaTime);
        seat04.Rotate(0, 0, speed * Time.deltaTime);
        seat05.Rotate(0, 0, speed * Time.deltaTime);
        seat06.Rotate(0, 0, speed * Time.deltaTime);
    }
}
