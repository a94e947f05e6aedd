/*
 * Follows the chr_gesso object with SmoothDamp, using a vertical offset and a horizontal
 * look-ahead, and has two pinned modes, a hidden position and a start position, switched by public
 * calls. Update applies the same per-scene offset changes and damping easing, then writes the
 * smoothed position, the hide marker, or an eased step toward the start marker. Both markers are
 * loaded in Start and only in FirstScene, so elsewhere the pinned modes use inspector or default
 * values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityStandardAssets._2D
{
    public class CameraFollow3 : MonoBehaviour
    {
        public bool isStart;//判断camera是否在运动
        public float change_x = 27;
        public float change_y = -7;
        public float damping = 1.0f;
        public float lookAheadFactor = 1.0f;
        public float lookAheadReturnSpeed = 0.8f;
        public float lookAheadMoveThreshold = 0.1f;
        public float m_OffsetY;
        public Vector2 maxXandY = new Vector2(45f,1);
        public Vector2 minXandY = new Vector2(-4.5f,-0.5f);
        public Vector2 minXandY2 = new Vector2(36f,-100f);
        public Transform target;

        public Vector3 player_offset_pos;

        private float m_OffsetZ;
        private Vector3 m_LastTargetPosition;
        private Vector3 m_CurrentVelocity;
        private Vector3 m_LookAheadPos;
        private float m_time;

        public float smallDamp;
        public float bigDamp;

        public Vector3 CameraPositionHide;//隐藏摄像机位置;
        public Vector3 CameraPositionStart;//初始摄像机位置

        /// <summary>
        /// Checked before ifFixedStart in Update, so when both are set the hide position wins.
        /// </summary>
        public bool ifFixedHide;//用于判断摄像机是否固定在隐藏位置
        public bool ifFixedStart;//用于判断摄像机是否固定在初始位置

        public float no_damp_time = 2.0f;

        // Start is called before the first frame update
        void Start()
        {
            // GameObject.Find returns null when no object has that name, and reading transform
            // then throws, so the scene must contain chr_gesso.
            target = GameObject.Find("chr_gesso").transform;
            lookAheadFactor = 1;
            lookAheadReturnSpeed = 1;
            Screen.SetResolution(1920, 1080, true);
            //记录上一次的坐标
            m_LastTargetPosition = target.position;
            // The z distance kept so that the smoothed position stays at the camera's starting
            // depth.
            m_OffsetZ = (transform.position - target.position).z;
            //camera的y轴与角色分离，在之后的update函数中添加针对场景的函数内容。
            ////这里可以修改为其他跟随方式x和y
            transform.parent = null;
            isStart = true;

            smallDamp = 0.3f;
            bigDamp = 3.0f;
            if (SceneManager.GetActiveScene().name == "FirstScene")
            {
                m_OffsetY = 1.0f;
            }

            if (SceneManager.GetActiveScene().name == "FirstScene") {
                CameraPositionHide = GameObject.Find("CameraPositionHide").transform.position;
                CameraPositionStart = GameObject.Find("CameraPositionStart").transform.position;
            }
            ifFixedHide = false;
            ifFixedStart = false;
        }
        
        // Update is called once per frame
        void Update()
        {
            // The offset point drives the look-ahead delta and the box test; the vertical offset
            // changes per scene below.
            player_offset_pos = new Vector3(target.position.x, target.position.y + m_OffsetY, target.position.z);
            //如果第一关的photographer下降到一定地步，摄像机hide的改变
            if (SceneManager.GetActiveScene().name == "FirstScene" && player_offset_pos.y <= change_y)
            {
                // Once below change_y in FirstScene, the box's lower bounds change, damping drops
                // to 0.1 after no_damp_time, and the offset falls by 0.05 per frame until it
                // passes -1.
                minXandY = minXandY2;
                m_time += Time.deltaTime;
                if (m_time >= no_damp_time)
                {
                    damping = 0.1f;
                }
                if (m_OffsetY >= -1f)
                {
                    m_OffsetY -= 0.05f;
                }

            }
            //视角高度变化
            if (SceneManager.GetActiveScene().name == "SecondScene")
            {
                if (target.position.x >= 17 && m_OffsetY >= 0)
                {
                    m_OffsetY -= 0.01f;
                }
            }

            // A single-frame delta: at 60 fps with a 0.1 threshold, the look-ahead triggers only
            // above about 6 units per second.
            float moveDelta = player_offset_pos.x - m_LastTargetPosition.x;
            bool ifMoveAhead = Mathf.Abs(moveDelta) > lookAheadMoveThreshold;
            //如果关闭跟随脚本则不执行，但是，物体已经存在会全局跟随，需要先设置isStart为false之后再去掉脚本（canvas等也会全局存在）
            if (!isStart)
            {
                // Returns before m_LastTargetPosition is updated, so the stored point keeps the
                // last followed frame while following is off.
                return;
            }


            if (ifMoveAhead)
            {
                //在原来速度上增加这么多，
                m_LookAheadPos = lookAheadFactor * Vector3.right * Mathf.Sign(moveDelta);

            }
            else
            {
                //如果摄像机暂停运动，则逐渐归零!!!
                m_LookAheadPos = Vector3.MoveTowards(m_LookAheadPos, Vector3.zero, Time.deltaTime * lookAheadReturnSpeed);

            }

            Vector3 aheadTargetPos = player_offset_pos + m_LookAheadPos + Vector3.forward * m_OffsetZ;

            // Uses the previous frame's damping; the easing below affects the next frame.
            Vector3 newPos = Vector3.SmoothDamp(transform.position, aheadTargetPos, ref m_CurrentVelocity, damping);
            //调整聚焦范围，直接移动而不是smalldamp移动。
            if (player_offset_pos.x <= minXandY.x || player_offset_pos.x >= maxXandY.x || player_offset_pos.y <= minXandY.y || player_offset_pos.y >= maxXandY.y)
            {
                // Unlike CameraFollow there is no zone exception, so outside the box damping
                // always eases toward bigDamp.
                damping = Mathf.Lerp(damping, bigDamp, Time.deltaTime * 3);
            }
            else
            {
                damping = Mathf.Lerp(damping, smallDamp, Time.deltaTime * 3);

            }


            

            if (!ifFixedHide && !ifFixedStart)
            {
                transform.position = newPos;
            }
            else if (ifFixedHide)
            {
                // Snaps x and y to the hide marker every frame and keeps the camera's z.
                transform.position = new Vector3(CameraPositionHide.x, CameraPositionHide.y, transform.position.z);//这样改相当于直接固定了x轴，y轴位置是会改变的
            }
            else if (ifFixedStart)
            {
                // The lerp factor is raw deltaTime, so at 60 fps only about 1.7% of the remaining
                // gap closes each frame.
                transform.position = new Vector3(Mathf.Lerp(transform.position.x, CameraPositionStart.x, Time.deltaTime), Mathf.Lerp(transform.position.y, CameraPositionStart.y, Time.deltaTime), transform.position.z);
            }
            
            // Stored after placement so that the next delta covers exactly one frame.
            m_LastTargetPosition = player_offset_pos;


        }

        //停止跟随的方法：

        public void changeIsStart()
        {
            // Toggles, so two calls restore following; while it is false, Update exits early.
            isStart = !isStart;
        }

        public void CameraFixHide()
        {
            ifFixedHide = true;

        }

        public void CancelFixHide()
        {
            
            ifFixedHide = false;
            // Leaving hide mode snaps the camera straight to the start marker; smoothed following
            // resumes from there on the next frame unless start mode is also set.
            transform.position = new Vector3(CameraPositionStart.x, CameraPositionStart.y, transform.position.z);
        }

        public void CameraFixStart()
        {
            ifFixedStart = true;

        }

        public void CancelFixStart()
        {
            
            ifFixedStart = false;
        }

    
    }
}
