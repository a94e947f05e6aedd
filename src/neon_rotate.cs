using UnityEngine;

public class neon_rotate : MonoBehaviour
{
    public Vector3 speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Speed is Euler degrees per second around each local axis.
        transform.Rotate(speed * Time.deltaTime);
    }
}
