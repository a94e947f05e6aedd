/*
 * Pushes the tagged player away from this object's circle when the player enters its trigger. The
 * direction runs from the collider center (transform position plus the CircleCollider2D offset) to
 * the player's position. It is stored in force_direction, the player's Mover gets SetBounce, and
 * then the direction, scaled by force and deltaTime, is applied as one CharacterController2D move.
 */
using Prime31;
using UnityEngine;

public class Bounce : MonoBehaviour
{

    /// <summary>
    /// Fields hold the last contact.
    /// </summary>
    private Vector2 center_position;
    private Vector2 center_offset;
    public Vector2 force_direction;

    private float force;
    // Start is called before the first frame update

    void Start()
    {
        force = 5f;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate()
    {
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        //碰撞方向为cir到coll

        if (collision.transform.tag == "Player")
        {   

            Debug.Log("pengzhuang");

            center_offset = transform.GetComponent<CircleCollider2D>().offset;

       

            center_position = new Vector2(transform.position.x + center_offset.x, transform.position.y + center_offset.y);
            // The direction is not normalized, so the push grows with distance; an offset of (1,2)
            // with force 5 and deltaTime 0.02 moves the player by (0.1,0.2).
            force_direction = new Vector2(collision.transform.position.x - center_position.x, collision.transform.position.y - center_position.y);
            
            collision.gameObject.GetComponent<Mover>().SetBounce();

            collision.gameObject.GetComponent<CharacterController2D>().move(new Vector2(force_direction.x * force, force_direction.y * force) * Time.deltaTime);

        }
        
    }
}
