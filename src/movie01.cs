/*
 * Zooms an orthographic camera by 0.01 per frame according to the player's position: toward size 6
 * once the player is past leftXboundary and at or above change_Y, toward 5.5 when below change_Y,
 * and back down toward 4 otherwise.
 */
using UnityEngine;



public class movie01 : MonoBehaviour
{
    public Camera m_Camera;      // 定义摄像机
    public Transform player;
    public float leftXboundary = 37.5f;
    public float change_Y = -9f;
    // Start is called before the first frame update
    void Start()
    {
        // Overrides both the field initializer and any Inspector value.
        change_Y = -5f;
    }

    // Update is called once per frame
    void Update()
    {
        if (player.transform.position.x >= leftXboundary && player.transform.position.y >= change_Y)
        {
            // The check runs before each per-frame step, so the size can end at up to 6.01, and
            // likewise 5.51 below and 3.99 on the way down.
            if (m_Camera.orthographicSize <= 6)
                m_Camera.orthographicSize = m_Camera.orthographicSize + 0.01f;
        }
        else if (player.transform.position.y <= change_Y)
        {
            if (m_Camera.orthographicSize <= 5.5)
                m_Camera.orthographicSize = m_Camera.orthographicSize + 0.01f;
        }
        else
        {
            if (m_Camera.orthographicSize >= 4)
                m_Camera.orthographicSize = m_Camera.orthographicSize - 0.01f;
        }
    }
}
