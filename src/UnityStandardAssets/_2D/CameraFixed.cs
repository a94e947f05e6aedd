/*
 * Relays trigger contact to the main camera's CameraFollow. On an object named CameraTriggerStart,
 * a collider entering turns on the fixed-start camera mode and a collider leaving turns it off.
 * Start finds the Main Camera object and two marker positions by name, so those objects must exist
 * in the scene.
 */
using UnityEngine;


namespace UnityStandardAssets._2D
{
    public class CameraFixed : MonoBehaviour
    {
        public Vector3 HidePosition;//隐藏摄像机位置;
        public Vector3 StartPosition;//初始摄像机位置
        public bool IsIn;//判断player是否到达触发器处
        public Vector3 CameraPosition;
        public GameObject Camera1;//主摄像机


        // Start is called before the first frame update
        void Start()
        {
            IsIn = false;
            HidePosition = GameObject.Find("CameraPositionHide").transform.position;
            StartPosition = GameObject.Find("CameraPositionStart").transform.position;
            Camera1 = GameObject.Find("Main Camera");
        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnTriggerEnter2D(Collider2D other)
        {
            //碰撞触发器
            Debug.Log("jinru");
            // The test is on this object's own name, not on the other collider, so any body
            // entering switches the camera, not only the player.
            if (gameObject.name == "CameraTriggerStart")
            {
                Camera1.GetComponent<CameraFollow>().CameraFixStart();
            }


        }

        void OnTriggerExit2D(Collider2D other)
        {
            if (gameObject.name == "CameraTriggerStart")
            {
                Camera1.GetComponent<CameraFollow>().CancelFixStart();
            }
        }
    }
}
