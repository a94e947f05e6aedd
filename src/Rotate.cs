using UnityEngine;

public class Rotate : MonoBehaviour
{
    public Vector3 speed;
    // Start is called before the first frame update
    void Start()
    {
        // Replaces any inspector value. These are degrees per second on x, y and z.
        speed = new Vector3(45f, 90f, 145f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(speed*Time.deltaTime);
    }
}
