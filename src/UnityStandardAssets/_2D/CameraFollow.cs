/*
 * Moves the camera toward the chr_gesso object each frame with SmoothDamp, adding a horizontal
 * look-ahead and a vertical offset, and switches to pinned or eased positions inside marked zones.
 * Start caches the target, the z offset and the per-scene marker positions, found by name. Update
 * builds the offset target, eases damping, calls JudgePosition to refresh the zone flags, and then
 * picks one placement by flag priority. Trigger objects call CameraFixStart and CancelFixStart,
 * and changeIsStart toggles following on and off. The scene names FirstScene, SecondScene and
 * ThirdScene decide which offsets and zones apply.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityStandardAssets._2D
{
    public class CameraFollow : MonoBehaviour
    {
        public bool isStart;//判断camera是否在运动
        public float change_x = 27;
        /// <summary>
        /// In FirstScene, once the offset target's y is at or below this, the lower bounds switch
        /// to minXandY2, damping is cut after no_damp_time, and the vertical offset is lowered.
        /// </summary>
        public float change_y = -7;
        public float damping = 1.0f;
        public float lookAheadFactor = 1.0f;
        public float lookAheadReturnSpeed = 0.8f;
        public float lookAheadMoveThreshold = 0.1f;
        public float m_OffsetY;
        /// <summary>
        /// With minXandY this forms a box on the offset target. Outside the box, damping eases
        /// toward bigDamp so the camera lags more; inside, it eases toward smallDamp.
        /// </summary>
        public Vector2 maxXandY = new Vector2(45f,1);
        public Vector2 minXandY = new Vector2(-4.5f,-0.5f);
        /// <summary>
        /// Replaces minXandY during the FirstScene descent; with y at -100, only a drop below -100
        /// trips the lower-y test.
        /// </summary>
        public Vector2 minXandY2 = new Vector2(36f,-100f);
        public Transform target;

        public Vector3 player_offset_pos;

        /// <summary>
        /// The z distance from the target to the camera, added back each frame so the smoothed
        /// position keeps the camera's starting depth.
        /// </summary>
        private float m_OffsetZ;
        /// <summary>
        /// The offset target of the previous frame; its x difference from the current one decides
        /// the look-ahead.
        /// </summary>
        private Vector3 m_LastTargetPosition;
        /// <summary>
        /// Velocity state that SmoothDamp reads and writes by ref; it must persist between calls
        /// for the smoothing to be continuous.
        /// </summary>
        private Vector3 m_CurrentVelocity;
        private Vector3 m_LookAheadPos;
        /// <summary>
        /// Seconds spent below change_y in FirstScene; once it reaches no_damp_time, damping is set
        /// to 0.1.
        /// </summary>
        private float m_time;

        public float smallDamp;
        public float bigDamp;

        public Vector3 CameraPositionHide;//隐藏摄像机位置;
        public Vector3 CameraPositionStart;//初始摄像机位置

        public bool ifFixedStart;//用于判断摄像机是否固定在初始位置

        public float no_damp_time = 2.0f;

        public bool ifFixedx;//根据时间变化摄像机视角穿过第三关上升机关期间的x轴，在第三关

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




            // Only FirstScene loads the left-zone markers; in other scenes these vectors keep
            // their inspector or default values, but JudgePosition still reads them.
            if (SceneManager.GetActiveScene().name == "FirstScene") {
                CameraPositionHide = GameObject.Find("CameraPositionHide").transform.position;
                CameraPositionStart = GameObject.Find("CameraPositionStart").transform.position;
                CameraLeftPosition = GameObject.Find("CameraLeftPosition").transform.position;
                CameraLeftLeft = GameObject.Find("CameraLeftLeft").transform.position;
                CameraLeftFixed = GameObject.Find("CameraLeftFixed").transform.position;
            }
            inLeft = false;
            ifFixedStart = false;
            ifFixInPlat = false;

            // ThirdScene markers for the fixed-x band and the platform box that JudgePosition
            // tests.
            if (SceneManager.GetActiveScene().name == "ThirdScene")
            {
                CameraLeftDownPosition = GameObject.Find("LeftDownLimitPosition").transform.position;
                CameraRightUpPosition = GameObject.Find("RightUpLimitPosition").transform.position;
                CameraMidPosition = GameObject.Find("CameraMidPosition").transform.position;
                PlatLeftPosition = GameObject.Find("PlatLeftPosition").transform.position;
                PlatRightPosition = GameObject.Find("PlatRightPosition").transform.position;
                PlatMidPosition = GameObject.Find("PlatMidPosition").transform.position;
            }
            // Lerp rate for the eased modes: at a deltaTime of 0.0167 the factor is about 0.33, so
            // each frame closes roughly a third of the gap.
            CameraChangeIndex = 20f;
            ifChangeSize = false;
            inLeft = false;
            ifFixLeft = false;
        }
        // Update is called once per frame
        void Update()
        {
            // Every later test in Update and the look-ahead delta use this offset point, while
            // JudgePosition tests the raw target position.
            player_offset_pos = new Vector3(target.position.x, target.position.y + m_OffsetY, target.position.z);
            //如果第一关的photographer下降到一定地步，摄像机hide的改变
            if (SceneManager.GetActiveScene().name == "FirstScene" && player_offset_pos.y <= change_y)
            {
                minXandY = minXandY2;
                m_time += Time.deltaTime;
                if (m_time >= no_damp_time)
                {
                    damping = 0.1f;
                }
                // Lowers the offset by 0.05 per frame until it passes -1; starting from 1.0, that
                // takes about 40 frames.
                if (m_OffsetY >= -1f)
                {
                    m_OffsetY -= 0.05f;
                }

            }
            //视角高度变化
            if (SceneManager.GetActiveScene().name == "SecondScene")
            {
                // Past x 17 the offset drops by 0.01 per frame until it falls just below zero.
                if (target.position.x >= 17 && m_OffsetY >= 0)
                {
                    m_OffsetY -= 0.01f;
                }
            }

            // The delta covers a single frame, so at 60 fps with a 0.1 threshold the look-ahead
            // triggers only above about 6 units per second.
            float moveDelta = player_offset_pos.x - m_LastTargetPosition.x;
            bool ifMoveAhead = Mathf.Abs(moveDelta) > lookAheadMoveThreshold;
            //如果关闭跟随脚本则不执行，但是，物体已经存在会全局跟随，需要先设置isStart为false之后再去掉脚本（canvas等也会全局存在）
            if (!isStart)
            {
                return;
            }


            // While moving, the look-ahead snaps to the full lookAheadFactor in the movement
            // direction; once movement slows, it decays toward zero at lookAheadReturnSpeed units
            // per second.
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

            // The offset point carries the target's z, so adding forward times m_OffsetZ restores
            // the camera's depth.
            Vector3 aheadTargetPos = player_offset_pos + m_LookAheadPos + Vector3.forward * m_OffsetZ;

            // newPos uses the damping from the previous frame; the easing just below only takes
            // effect on the next frame.
            Vector3 newPos = Vector3.SmoothDamp(transform.position, aheadTargetPos, ref m_CurrentVelocity, damping);
            //调整聚焦范围，直接移动而不是smalldamp移动。
            if ((player_offset_pos.x <= minXandY.x || player_offset_pos.x >= maxXandY.x || player_offset_pos.y <= minXandY.y || player_offset_pos.y >= maxXandY.y) && !inLeft)
            {
                // Each frame damping moves a fraction deltaTime*3 of the way to its goal; in the
                // far-left zone it always eases toward smallDamp.
                damping = Mathf.Lerp(damping, bigDamp, Time.deltaTime * 3);
            }
            else
            {
                damping = Mathf.Lerp(damping, smallDamp, Time.deltaTime * 3);

            }

            // The zone flags must be refreshed before the placement choice below reads them.
            JudgePosition();

             // Free following applies only when no zone flag is set; otherwise the first true flag
             // in the order inLeft, ifFixedStart, ifFixedx, ifFixInPlat, ifFixLeft decides the
             // placement.
             if (!inLeft && !ifFixedStart && !ifFixedx && !ifFixInPlat && !ifFixLeft)
            {
                transform.position = newPos;

            }
            else if (inLeft)
            {
                transform.position = newPos;
            }
            else if (ifFixedStart)
            {
                transform.position = new Vector3(Mathf.Lerp(transform.position.x, CameraPositionStart.x, Time.deltaTime * CameraChangeIndex), Mathf.Lerp(transform.position.y, CameraPositionStart.y, Time.deltaTime * CameraChangeIndex), transform.position.z);
            }
            else if (ifFixedx)
            {
                // x eases toward the mid marker while y eases toward the smoothed target, so the
                // view tracks only vertically.
                transform.position = new Vector3(Mathf.Lerp(transform.position.x, CameraMidPosition.x, Time.deltaTime * CameraChangeIndex), Mathf.Lerp(transform.position.y, newPos.y, Time.deltaTime * CameraChangeIndex), transform.position.z);
            }
            else if (ifFixInPlat)
            {
                transform.position = new Vector3(Mathf.Lerp(transform.position.x, PlatMidPosition.x, Time.deltaTime * CameraChangeIndex), Mathf.Lerp(transform.position.y, PlatMidPosition.y, Time.deltaTime * CameraChangeIndex), transform.position.z);
            }
            else if(ifFixLeft)
            {
                // Snaps straight to the fixed left marker with no easing and keeps the camera's z.
                transform.position = new Vector3(CameraLeftFixed.x,CameraLeftFixed.y,transform.position.z);

            }
            
            // Stored after placement so that the next frame's delta measures exactly one frame of
            // movement.
            m_LastTargetPosition = player_offset_pos;


        }

        //停止跟随的方法：

        public void changeIsStart()
        {
            // Toggles, so two calls restore following; while it is false, Update exits early.
            isStart = !isStart;
        }

        /// <summary>
        /// Stays set until CancelFixStart is called; JudgePosition never clears it.
        /// </summary>
        public void CameraFixStart()
        {
            ifFixedStart = true;

        }

        public void CancelFixStart()
        {
            
            ifFixedStart = false;
        }

        public void JudgePosition()
        {
            if (SceneManager.GetActiveScene().name == "FirstScene")
            {
                // Between CameraLeftLeft and CameraLeftPosition on x, the camera is pinned and set
                // to size 6; clearing ifChangeSize re-arms the size-4 change for when the target
                // passes CameraLeftPosition.
                if (target.position.x > CameraLeftLeft.x && target.position.x < CameraLeftPosition.x)
                {
                    ifFixLeft = true;
                    GetComponent<Camera>().orthographicSize = 6f;
                    ifChangeSize = false;
                }
                else
                {
                    ifFixLeft = false;
                }
            }

            // This test and the size check below run in every scene. Left of CameraLeftLeft,
            // m_OffsetY is forced to 2 on every frame.
            if (target.position.x < CameraLeftLeft.x)
            {
                inLeft = true;
                ifChangeSize = false;
                m_OffsetY = 2f;
            }
            else
            {
                inLeft = false;
            }

            // ifChangeSize latches this change so it applies once, not every frame, until a zone
            // branch clears the flag again.
            if (target.position.x > CameraLeftPosition.x && !ifChangeSize)
            {
                GetComponent<Camera>().orthographicSize = 4f;
                m_OffsetY = 1f;
                ifChangeSize = true;
            }

            if (SceneManager.GetActiveScene().name == "ThirdScene")
            {
                if (target.position.x > CameraLeftDownPosition.x && target.position.x < CameraRightUpPosition.x)
                {
                    ifFixedx = true;
                }
                else
                {
                    ifFixedx = false;
                }

                // A box test that uses the left marker as the lower-left corner and the right
                // marker as the upper-right corner. Inside it the size is 10 and ifChangeSize is
                // cleared. The earlier size-4 check and the size-6 branch below then compete for
                // the flag, and whichever runs first in a frame sets it.
                if (target.position.x > PlatLeftPosition.x && target.position.x < PlatRightPosition.x &&
                    target.position.y > PlatLeftPosition.y && target.position.y < PlatRightPosition.y)
                {
                    ifFixInPlat = true;
                    GetComponent<Camera>().orthographicSize = 10f;
                    ifChangeSize = false;
                }
                else
                {
                    ifFixInPlat = false;
                    if (!ifChangeSize)
                    {
                        GetComponent<Camera>().orthographicSize = 6f;
                        ifChangeSize = true;
                    }
                }
            }
        }

        //判断是否在第三关，若在则记录关键位置
        public float CameraChangeIndex;
        public Vector3 CameraLeftDownPosition;//摄像机自由移动的位置之下
        public Vector3 CameraRightUpPosition;//摄像机自由移动的位置之上
        public Vector3 CameraMidPosition;//摄像机固定x轴之中
        public Vector3 PlatLeftPosition;//摄像机自由移动的位置之下
        public Vector3 PlatRightPosition;//摄像机自由移动的位置之上
        public Vector3 PlatMidPosition;//摄像机固定x轴之中
        /// <summary>
        /// Set by JudgePosition while the target is inside the platform box; it makes Update ease
        /// the camera toward PlatMidPosition.
        /// </summary>
        public bool ifFixInPlat;//对蜗牛进行特判，主要是为了修改摄像机采用什么移动来进行实现
        /// <summary>
        /// A latch so that a camera size change is applied once rather than every frame; zone
        /// branches clear it to re-arm the change.
        /// </summary>
        public bool ifChangeSize;

        public GameObject startPosition;

        public Vector3 CameraLeftPosition;//阈值定义为自蜗牛从右往左开始。
        public Vector3 CameraLeftLeft;//瞬间往左平移到此位置，scale继续变大
        /// <summary>
        /// The pinned camera position used while the target is in the FirstScene left band.
        /// </summary>
        public Vector3 CameraLeftFixed;
        public bool ifFixLeft;
        /// <summary>
        /// Set while the target is left of CameraLeftLeft; free following is used there, and
        /// damping always eases toward smallDamp.
        /// </summary>
        public bool inLeft;
    
    }
}
