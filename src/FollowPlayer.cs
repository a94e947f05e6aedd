using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public float offsetx;
    public float offsety;
    public GameObject Player;
    // Start is called before the first frame update
    void Start()
    {
        // Looked up by object name once, so a renamed or missing player object makes every Update
        // throw.
        Player = GameObject.Find("chr_gesso");
        offsetx = 0;
        offsety = 0;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(Player.transform.position.x + offsetx, Player.transform.position.y + offsety, Player.transform.position.z);
    }
}
