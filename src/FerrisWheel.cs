/*
 * Spins this object about its z axis at speed degrees per second and turns four child seats the
 * opposite way by the same amount, so the seats cancel the wheel's spin. Start sets speed to 5,
 * replacing any Inspector value, and finds the seats by child name.
 */
using UnityEngine;

public class FerrisWheel : MonoBehaviour
{
    public float speed;
    public Transform seat01;
    public Transform seat02;
    public Transform seat03;
    public Transform seat04;
    // Start is called before the first frame update
    void Start()
    {
        speed = 5f;
        seat01 = transform.Find("FerrisWheel_1");
        seat02 = transform.Find("FerrisWheel_1 (1)");
        seat03 = transform.Find("FerrisWheel_1 (2)");
        seat04 = transform.Find("FerrisWheel_1 (3)");
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 0, speed * Time.deltaTime);
        // Equal and opposite step: with speed 5 and a 0.02 s frame the wheel turns +0.1° and each
        // seat -0.1° locally, a net world turn of 0.
        seat01.Rotate(0, 0, -speed * Time.deltaTime);
        seat02.Rotate(0, 0, -speed * Time.deltaTime);
        seat03.Rotate(0, 0, -speed * Time.deltaTime);
        seat04.Rotate(0, 0, -speed * Time.deltaTime);
    }
}
