/*
 * Parents this object to ground tagged MovingGround while its trigger overlaps it, so it moves
 * with that ground, and on exit returns it to the last remembered PlayerParent parent.
 */
using UnityEngine;

public class Attach : MonoBehaviour
{
    public Transform originTransform;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // The parent is remembered only while it is tagged PlayerParent, so a moving-ground parent
        // never overwrites it.
        if (transform.parent != null && transform.parent.tag == "PlayerParent")
        {
            originTransform = transform.parent;
        }
     
        if (col.gameObject.transform.tag == "MovingGround")
        {
            transform.parent = col.gameObject.transform;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.transform.tag == "MovingGround")
        {
            // If no PlayerParent parent was ever recorded, originTransform is null and the object
            // becomes unparented.
            transform.parent = originTransform;
        }
    }
}
