/*
 * Controls a 2D platformer character through a Prime31 CharacterController2D and an Animator. Each
 * frame Update runs a fixed pipeline: timers tick, key edges are latched into per-key Down, held
 * and Up flags, handlers turn those flags into animator bools, gravity and horizontal intent, the
 * velocity is integrated, the controller moves, and the one-frame flags are promoted or cleared. A
 * level number taken from the scene name gates features: wall clinging from level 2 and a
 * double-tap dash from level 3. Pass calls Initialization, and SetBounce and SetWind suspend one
 * frame of movement.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Mover : MonoBehaviour
{
    /// <summary>
    /// GetLevel sets 1, 2 or 3; other scene names leave the value unchanged. Any value other than 1
    /// enables clinging, and the dash needs more than 2.
    /// </summary>
    public int CurrentLevel;
    public Prime31.CharacterController2D _controller;
    public Animator _animator;
    /// <summary>
    /// Working velocity in units per second; PlayerMove overwrites it with the controller's
    /// velocity after each move, so speed lost in collisions carries into the next frame's lerp.
    /// </summary>
    public Vector3 _velocity;
    /// <summary>
    /// Horizontal intent multiplied by runSpeed: -1, 0 or 1 from the arrow handlers, or ±FlashSpeed
    /// during a dash.
    /// </summary>
    public float normalizedHorizontalSpeed;
    /// <summary>
    /// Length of the sideways raycast that detects a "ground"-layer wall to cling to.
    /// </summary>
    public float tip_h_distance;


    /// <summary>
    /// Current vertical acceleration, switched by the handlers between normal_gravity,
    /// transform_gravity and 0 while clinging.
    /// </summary>
    public float gravity;
    /// <summary>
    /// Constant downward slide speed applied while the Climb animator bool is set.
    /// </summary>
    public float tip_speed;
    public float normal_gravity;
    public float jump_gravity;
    public float jumpLength;
    public float jumpHeight;

    //横向运动参数
    public bool isLeftDown; //左键
    public bool isLeftUp;
    /// <summary>
    /// Held flag. InputDeal turns a Down edge into it at the end of the press frame, so WhenLeft
    /// first runs on the next frame; isLeftDown and isLeftUp last one frame.
    /// </summary>
    public bool isLeft;
    /// <summary>
    /// True from press to release, even while right is the active direction; SetRightUp uses it to
    /// hand control back to left when both keys were held.
    /// </summary>
    public bool StillLeft;

    public float smoothedMovementFactor; //运动速度参数
    /// <summary>
    /// Used as a lerp rate per second: at 20 and a 0.02 s frame the velocity closes 40% of the gap
    /// to its target each frame, while inAirDamping 2 closes only 4%.
    /// </summary>
    public float groundDamping;//影响x速度的阻尼
    public float inAirDamping;
    public float runSpeed; //横向运动速度
    /// <summary>
    /// Base speed saved at initialization; VelocityDeal restores runSpeed from it after its
    /// position-based overrides.
    /// </summary>
    public float runSpeed2;

    //动作块贴图变化参数
    public float transform_gravity;
    /// <summary>
    /// While the Up animator bool is set, vertical speed is pinned to this once falling; while
    /// rising it decays under transform_gravity.
    /// </summary>
    public float transform_speed;


    public bool isRightDown; //右键
    public bool isRightUp;
    public bool isRight;
    public bool StillRight;

    public bool isUpDown;//上键
    public bool isUpUp;
    public bool isUp;

    public bool isLShiftDown;//shift
    public bool isLShiftUp;
    public bool isLShift;

    public bool isSpaceDown;//空格
    public bool isSpace;
    public bool isSpaceUp;
    /// <summary>
    /// Set by a wall jump for one frame so VelocityDeal skips the lerp and gravity and keeps the
    /// launch velocity intact; cleared at the end of VelocityDeal.
    /// </summary>
    public bool isJumping;

    /// <summary>
    /// One-frame flags from SetBounce and SetWind: while set, VelocityDeal leaves _velocity alone
    /// unless a dash is running, and PlayerMove skips the controller move, then clears them.
    /// </summary>
    public bool isBounce;
    public bool isWind;

    /// <summary>
    /// Remaining dash time, counted down in DealTimer from FlashTimer (0.2 s).
    /// </summary>
    public float FlashTime; //冲刺
    public float FlashTimer;

    /// <summary>
    /// Time left to make the second tap of a double-tap dash; the first tap reloads it from
    /// SecondDownTimer (0.2 s).
    /// </summary>
    public float SecondDownTime;
    public float SecondDownTimer;
    public bool isFlash;
    public bool isSecondDown;
    /// <summary>
    /// Multiplier on runSpeed during a dash: 5 × 4.5 gives a target of 22.5 units/s.
    /// </summary>
    public float FlashSpeed;
    public bool isFirstDown;

    /// <summary>
    /// Cooldown remaining after a dash; a new dash needs it at or below 0, and FlashCDTimer (1 s)
    /// is the value it is reloaded with.
    /// </summary>
    public float FlashCD;
    public float FlashCDTimer; //冲刺CD
    /// <summary>
    /// Grounded state captured at the moment a dash begins.
    /// </summary>
    public bool isFlashGround;
    /// <summary>
    /// Horizontal speed given when a dash ends in the air, signed by facing through localScale.x.
    /// </summary>
    public float stopSpeed;

    /// <summary>
    /// Position of a scene marker found by name; VelocityDeal compares the player's x with it to
    /// change runSpeed in FirstScene and ThirdScene.
    /// </summary>
    public Vector3 CameraLeftLeft;
    // Start is called before the first frame update
    void Start()
    {
        Initialization(); 
    }

    // Update is called once per frame
    void Update()
    {
        // Order matters: a dash that expired is cleared before input is read, handlers set gravity
        // and intent before VelocityDeal integrates, and InputDeal promotes Down edges last so
        // held handlers start on the next frame.
        DealTimer();
        GetInput();
        RespondInput();
        VelocityDeal();
        PlayerMove();
        InputDeal();
    }

    /// <summary>
    /// Resets every tuning value, flag and animator bool. Pass also calls it every frame of its
    /// ending, which keeps the animator at Idle and clears all input flags.
    /// </summary>
    public void Initialization()
    {
        GetLevel();
        _controller = GetComponent<Prime31.CharacterController2D>();
        _animator = GetComponent<Animator>();
        _animator.SetBool("Idle", true);
        _animator.SetBool("Move", false);
        _animator.SetBool("Up", false);
        _animator.SetBool("Climb", false);
        //横向运动参数
        normalizedHorizontalSpeed = 0f;
        tip_h_distance = 0.5f;

        gravity = -25f;
        tip_speed = -1.1f;
        // Snapshot of the default so handlers can restore gravity after clinging or gliding.
        normal_gravity = gravity;
        jump_gravity = 0f;
        isLeftDown = false;
        isLeftUp = false;
        isLeft = false;
        StillLeft = false;

        // With gravity -25 a ground jump launches at sqrt(4·0.9·25) = sqrt(90) ≈ 9.49 units/s, and
        // a wall jump also pushes sideways at sqrt(4·0.1·25) ≈ 3.16.
        jumpHeight = 0.9f;
        jumpLength = 0.1f;

        
        groundDamping = 20f;
        inAirDamping = 2f;
        runSpeed = 4.5f;
        runSpeed2 = runSpeed;
        //动作块贴图变化参数
        transform_gravity = -15f;
        transform_speed = -1.5f;
        //横向运动参数
        isRightDown = false;
        isRightUp = false;
        isRight = false;
        StillRight = false;

        isUpDown = false;
        isUpUp = false;
        isUp = false;

        isLShiftDown = false;
        isLShiftUp = false;
        isLShift = false;

        isSpaceDown = false;
        isSpace = false;
        isSpaceUp = false;
        isJumping = false;

        isBounce = false;
        isWind = false;

        FlashTime = 0f;
        FlashTimer = 0.2f;

        SecondDownTime = 0f;
        SecondDownTimer = 0.2f;
        isSecondDown = false;
        isFlash = false;
        FlashSpeed = 5f;
        //冲刺
        isFirstDown = false;
        FlashCDTimer = 1f;
        FlashCD = 0f;
        isFlashGround = false;
        stopSpeed = 20f;

        // The marker is looked up only in the two scenes whose VelocityDeal branches read it.
        if (SceneManager.GetActiveScene().name == "FirstScene" ||SceneManager.GetActiveScene().name == "ThirdScene")
        {
            CameraLeftLeft = GameObject.Find("CameraLeftLeft").transform.position;
        }
    }
    
    /// <summary>
    /// Dash bookkeeping runs only from level 3. A dash ends on the frame after FlashTime drops
    /// below zero: the tap flags clear, the cooldown reloads, and an airborne dash keeps stopSpeed
    /// momentum along its facing. When the double-tap window runs out and no dash is running, the
    /// tap flags reset.
    /// </summary>
    private void DealTimer()
    {
        if (CurrentLevel > 2)
        {
            if (FlashCD > 0)
            {
                FlashCD -= Time.deltaTime;
            }
            if (isFlash && FlashTime < 0)
            {
                isSecondDown = false;
                isFirstDown = false;
                isFlash = false;
                FlashCD = FlashCDTimer;
                if (!_controller.isGrounded)
                {
                    // With localScale.x of ±1 this is ±20 units/s, which the in-air lerp (rate 2)
                    // then eases toward the run target.
                    _velocity.x = stopSpeed * transform.localScale.x;
                }
            }
            else if (isFlash)
            {
                FlashTime -= Time.deltaTime;
            }
            if (SecondDownTime > 0)
            {
                SecondDownTime -= Time.deltaTime;
            }
            else if (!isFlash)
            {
                isSecondDown = false;
                isFirstDown = false;
            }
        }
    }

    /// <summary>
    /// Scene names other than the three listed leave CurrentLevel unchanged.
    /// </summary>
    private void GetLevel()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        string sceneName = currentScene.name;
        switch (sceneName)
        {
            case "FirstScene":
                CurrentLevel = 1;
                break;
            case "SecondScene":
                CurrentLevel = 2;
                break;
            case "ThirdScene":
                CurrentLevel = 3;
                break;
        }
    }

    /// <summary>
    /// Records key edges only. A press and release in the same frame runs SetLeftDown then
    /// SetLeftUp, leaving just the Up edge, so WhenLeftDown is not called and no dash tap is
    /// counted.
    /// </summary>
    private void GetInput()
    {
        //左右键点击
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            SetLeftDown();
            
        }
        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            SetLeftUp();
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            SetRightDown();
           
        }
        if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            SetRightUp();
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            SetUpDown();
            
        }
        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            SetUpUp();
        }
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            SetLShiftDown();
        }
        if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            SetLShiftUp();
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            SetSpaceDown();
           
        }
        if (Input.GetKeyUp(KeyCode.Space))
        {
            SetSpaceUp();
            
        }
    }

    /// <summary>
    /// Runs every Down handler, then every held handler, then every Up handler, so a later group
    /// can override the animator bools and gravity set by an earlier one in the same frame.
    /// </summary>
    private void RespondInput()
    {
        //角色获得输入后的反映
        //首先应该假设角色在空转
        _animator.SetBool("Idle", true);
        // While gliding, the previous frame's horizontal intent carries over instead of resetting
        // to 0, so releasing the arrows mid-glide keeps the drift.
        if (!_animator.GetBool("Up"))//变化贴图时不让横向速度统领计算
        {
            normalizedHorizontalSpeed = 0;
        }
        if (_controller.isGrounded)
        {
            // Zeroing y on the ground stops gravity from building up while standing; a jump from
            // WhenSpaceDown later this frame overrides it.
            _velocity.y = 0;
        }
        _animator.SetBool("IsGround", _controller.isGrounded);
        //左右键
        if (isLeftDown)
        {
            WhenLeftDown();
        }
        if (isRightDown)
        {
            WhenRightDown();
        }
        if (isUpDown)
        {
            WhenUpDown();
        }
        if (isLShiftDown)
        {
            WhenLShiftDown();
        }
        if (isSpaceDown)
        {
            WhenSpaceDown();
        }
        if (isLeft)
        {
            WhenLeft();
        }
        if (isRight)
        {
            WhenRight();
        }
        if (isUp)
        {
            WhenUp();
        }
        if (isLShift)
        {
            WhenLShift();
        }
        if (isSpace)
        {
            WhenSpace();
        }
        
        if (isLeftUp)
        {

            WhenLeftUp();
        }
        if (isRightUp)
        {
            WhenRightUp();
        }
        if (isUpUp)
        {
            WhenUpUp();
        }
        if (isLShiftUp)
        {
            WhenLShiftUp();
        }
        if (isSpaceUp)
        {
            WhenSpaceUp();
        }
    }
    /// <summary>
    /// Picks runSpeed from the scene and position, then computes _velocity. A dash drives x toward
    /// ±FlashSpeed·runSpeed and zeroes y. Otherwise, unless a jump, bounce or wind flag is set, x
    /// eases toward the input target and y takes gravity, with clinging and gliding overriding y.
    /// </summary>
    private void VelocityDeal()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        if(currentScene.name == "FirstScene")
        {
            // FirstScene: left of the marker the run speed drops to 3.
            if (transform.position.x < CameraLeftLeft.x)
            {
                runSpeed = 3f;
            }
            else
            {
                runSpeed = runSpeed2;
            }
        }
        else
        {
            runSpeed = runSpeed2;
        }
        if (SceneManager.GetActiveScene().name == "ThirdScene")
        {
            // ThirdScene: right of the marker the run speed drops to 0.55.
            if (transform.position.x > CameraLeftLeft.x)
            {
                runSpeed = 0.55f;
            }
            else
            {
                runSpeed = runSpeed2;
            }
        }
        smoothedMovementFactor = _controller.isGrounded ? groundDamping : inAirDamping;
        if (isFlash)
        {
            if (transform.localScale.x > 0)
            {
                normalizedHorizontalSpeed = FlashSpeed;
                
            }
            else
            {
               
                normalizedHorizontalSpeed = -FlashSpeed;
            }
            if (_controller.isGrounded)
            {
                
                // The grounded dash lerps at twice the ground rate: 20·2·0.02 = 0.8 of the gap to
                // 22.5 per 0.02 s frame. Mathf.Lerp clamps t at 1, so frames longer than 0.025 s
                // reach the target at once.
                _velocity.x = Mathf.Lerp(_velocity.x, normalizedHorizontalSpeed * runSpeed, Time.deltaTime * groundDamping*2);
            }
            else
            {
                
                // In the air the rate is 2·2·2 = 8 per second, for example 0.16 of the gap per
                // 0.02 s frame.
                _velocity.x = Mathf.Lerp(_velocity.x, normalizedHorizontalSpeed * runSpeed, Time.deltaTime * inAirDamping*2*2);
            }
            // Zeroing y keeps the dash level and free of gravity for its whole duration.
            _velocity.y = 0f;
        }
        else if (!isJumping && !isBounce&&!isWind)
        {
            // Example: on the ground at 0.02 s, going from 0 toward 4.5, x becomes 0 + 4.5·0.4 =
            // 1.8.
            _velocity.x = Mathf.Lerp(_velocity.x, normalizedHorizontalSpeed * runSpeed, Time.deltaTime * smoothedMovementFactor);
            _velocity.y += gravity * Time.deltaTime;
            // Clinging holds a constant slide at tip_speed unless Space went down this frame.
            if (_animator.GetBool("Climb")&&!isSpaceDown)
            {
                _velocity.y = tip_speed;
            }
            if (_animator.GetBool("Up"))
            {
                // When WhenUp set gravity to transform_gravity this frame, a rising glide loses 15
                // + 15 = 30 units/s each second, once at the line above and once here; once y
                // reaches 0 it is pinned at -1.5.
                if (_velocity.y <= 0)
                {
                    _velocity.y = transform_speed;
                }
                else
                {
                    _velocity.y += transform_gravity * Time.deltaTime;
                }
            }
        }
        if (isJumping)
        {
            isJumping = false;
        }
        
    }
    /// <summary>
    /// Moves by velocity times frame time unless a bounce or wind flag is set, clears those flags,
    /// then reads back the controller's resulting velocity.
    /// </summary>
    private void PlayerMove()
    {
        if (!isBounce&&!isWind)
        {
            _controller.move(_velocity * Time.deltaTime);
        }
        if (isBounce)
        {
            isBounce = false;
        }
        if (isWind)
        {
            isWind = false;
        }
        _velocity = _controller.velocity;
    }
    /// <summary>
    /// Runs after movement and turns each Down edge into its held state while clearing Up edges, so
    /// RespondInput sees every edge for exactly one frame.
    /// </summary>
    private void InputDeal()
    {
        if (isLeftDown)
        {
            SetLeft();
        }
        if (isRightDown)
        {
            SetRight();
        }
        if (isUpDown)
        {
            SetUp();
        }
        if (isLShiftDown)
        {
            SetLShift();
        }
        if (isSpaceDown)
        {
            SetSpace();
        }
        if (isSpaceUp)
        {
            isSpaceUp = false;
        }
        if (isLeftUp)
        {
            
            isLeftUp = false;
        }
        if (isRightUp)
        {
            isRightUp = false;
        }
        if (isUpUp)
        {
            isUpUp = false;
        }
        if (isLShiftUp)
        {
            isLShiftUp = false;
        }
    }


    /// <summary>
    /// Pressing left cancels held right but keeps StillRight, so releasing left later falls back to
    /// right through SetLeftUp.
    /// </summary>
    public void SetLeftDown()
    {
        isLeftDown = true;
        isLeftUp = false;
        isLeft = false;
        if (isRight)
        {
            isRight = false;
        }
        StillLeft = true;
    }
    public void SetLeft()
    {
        isLeft = true;
        isLeftUp = false;
        isLeftDown = false;
    }
    public void SetLeftUp()
    {
        isLeft = false;
        isLeftUp = true;
        isLeftDown = false;
        StillLeft = false;
        // Right is still held, so control returns to it at once; SetRight sets isRight without a
        // Down edge, so no dash tap is counted.
        if (StillRight)
        {
            SetRight();
        }
    }

    public void SetRightDown()
    {
        isRightDown = true;
        isRightUp = false;
        isRight = false;
        if (isLeft)
        {
            isLeft = false;
        }
        StillRight = true;
    }
    public void SetRight()
    {
        isRightDown = false;
        isRightUp = false;
        isRight = true;
    }
    public void SetRightUp()
    {
        isRightDown = false;
        isRightUp = true;
        isRight = false;
        StillRight = false;
        if (StillLeft)
        {
            SetLeft();
        }
    }

    public void SetUpDown()
    {
        isUpDown = true;
        isUpUp = false;
        isUp = false;
    }
    public void SetUp()
    {
        isUpDown = false;
        isUpUp = false;
        isUp = true;
    }
    public void SetUpUp()
    {
        isUpDown = false;
        isUpUp = true;
        isUp = false;
    }

    public void SetLShiftDown()
    {
        isLShiftDown = true;
        isLShiftUp = false;
        isLShift = false;
    }
    public void SetLShift()
    {
        isLShiftDown = false;
        isLShiftUp = false;
        isLShift = true;
    }
    public void SetLShiftUp()
    {
        isLShiftDown = false;
        isLShiftUp = true;
        isLShift = false;
    }

    public void SetSpaceDown()
    {
        isSpaceDown = true;
        isSpaceUp = false;
        isSpace = false;
    }
    public void SetSpace()
    {
        isSpaceDown = false;
        isSpaceUp = false;
        isSpace = true;
    }
    public void SetSpaceUp()
    {
        isSpaceDown = false;
        isSpaceUp = true;
        isSpace = false;
    }


    /// <summary>
    /// Double-tap dash from level 3. The first press opens a SecondDownTime window; a second press
    /// inside it, once the cooldown has run out, starts a FlashTime dash. Taps 0.15 s apart dash,
    /// while taps 0.25 s apart each count as a first tap. The tap state is shared with
    /// WhenRightDown, so a left tap followed by a right tap also dashes.
    /// </summary>
    private void WhenLeftDown()
    {
        if(!isSecondDown &&!isFirstDown && CurrentLevel > 2)
        {
            isFirstDown = true;
            SecondDownTime = SecondDownTimer;
        }
        else if(SecondDownTime > 0 && isFirstDown && FlashCD<=0&&CurrentLevel>2)
        {
            isSecondDown = true;
            FlashTime = FlashTimer;
            isFlash = true;
            isFlashGround = _controller.isGrounded;
        }
    }
    /// <summary>
    /// Sets intent to -1 and faces left by negating localScale.x. From level 2, a "ground"-layer
    /// wall within tip_h_distance makes the character cling: gravity becomes 0 and it slides at
    /// tip_speed.
    /// </summary>
    private void WhenLeft()
    {

        normalizedHorizontalSpeed = -1;
        if (transform.localScale.x > 0)
        {
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
        }
        if (_controller.isGrounded)
        {
            _animator.SetBool("Move", true);
            _animator.SetBool("Idle", false);
            _animator.SetBool("Up", false);
        }
        if (CurrentLevel != 1)
        {
            // The !isJumping check keeps a wall jump fired earlier this frame from grabbing the
            // wall again, since WhenSpaceDown runs before WhenLeft in RespondInput.
            if (Physics2D.Raycast(transform.position, Vector2.left, tip_h_distance, (1 << LayerMask.NameToLayer("ground"))) && !isJumping)
            {

                gravity = 0;
                _velocity.y = tip_speed;
                _animator.SetBool("Climb", true);
                _animator.SetBool("Move", false);
                _animator.SetBool("Idle", false);
                _animator.SetBool("Up", false);
            }
            else
            {
                gravity = normal_gravity;
                _animator.SetBool("Climb", false);
            }
        }
    }    
    /// <summary>
    /// Releasing either arrow during a dash ends it at once and starts the cooldown.
    /// </summary>
    private void WhenLeftUp()
    {
        _animator.SetBool("Climb", false);
        gravity = normal_gravity;
        if (!StillRight)
        {
            _animator.SetBool("Move", false);
        }

        if (isFlash)
        {
            isFlash = false;
            isFirstDown = false;
            isSecondDown = false;
            SecondDownTime = 0;
            FlashTime = 0;
            FlashCD = FlashCDTimer;
        }

    }

    /// <summary>
    /// Mirror of WhenLeftDown, using the same shared tap state.
    /// </summary>
    private void WhenRightDown()
    {
        if (!isSecondDown && !isFirstDown && CurrentLevel > 2)
        {
            isFirstDown = true;
            SecondDownTime = SecondDownTimer;
        }
        else if (SecondDownTime > 0 && isFirstDown && FlashCD <= 0 && CurrentLevel > 2)
        {
            isSecondDown = true;
            FlashTime = FlashTimer;
            isFlash = true;
            isFlashGround = _controller.isGrounded;
        }
    }

    /// <summary>
    /// Mirror of WhenLeft: faces right by making localScale.x positive and casts the wall ray to
    /// the right.
    /// </summary>
    private void WhenRight()
    {
        normalizedHorizontalSpeed = 1;
        if (transform.localScale.x < 0)
        {
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
        }
        if (_controller.isGrounded)
        {
            _animator.SetBool("Move", true);
            _animator.SetBool("Idle", false);
            _animator.SetBool("Up", false);
        }
        if (CurrentLevel != 1)
        {
            if (Physics2D.Raycast(transform.position, Vector2.right, tip_h_distance, (1 << LayerMask.NameToLayer("ground"))) && !isJumping)
            {

                gravity = 0;
                _velocity.y = tip_speed;
                _animator.SetBool("Climb", true);
                _animator.SetBool("Move", false);
                _animator.SetBool("Idle", false);
                _animator.SetBool("Up", false);
            }
            else
            {
                gravity = normal_gravity;
                _animator.SetBool("Climb", false);
            }
        }
    }
    /// <summary>
    /// Mirror of WhenLeftUp.
    /// </summary>
    private void WhenRightUp()
    {
        _animator.SetBool("Climb", false);
        gravity = normal_gravity;
        if (!StillLeft)
        {
            _animator.SetBool("Move", false);
        }

        if (isFlash)
        {
            isFlash = false;
            isFirstDown = false;
            isSecondDown = false;
            SecondDownTime = 0;
            FlashTime = 0;
            FlashCD = FlashCDTimer;
        }
    }

    private void WhenUpDown()
    {
    }
    /// <summary>
    /// Holding up in the air while not clinging enters the Up glide with the lighter
    /// transform_gravity; on the ground or on a wall it restores normal gravity and clears Up.
    /// </summary>
    private void WhenUp()
    {
        if (!_animator.GetBool("Climb") && !_controller.isGrounded )
        {
            _animator.SetBool("Up", true);
            _animator.SetBool("Move", false);
            _animator.SetBool("Idle", false);
            gravity = transform_gravity;
        }
        else
        {
            gravity = normal_gravity;
            _animator.SetBool("Up", false);
        }
    }
    /// <summary>
    /// Gravity is restored only in the air and off the wall, which leaves the zero gravity of a
    /// cling in place.
    /// </summary>
    private void WhenUpUp()
    {
        _animator.SetBool("Up", false);
        if (!_animator.GetBool("Climb") && !_controller.isGrounded )
        {
            gravity = normal_gravity;
        }
    }

    private void WhenLShiftDown()
    {
    }
    private void WhenLShift()
    {
    }
    private void WhenLShiftUp()
    {

    }
    /// <summary>
    /// Launch speeds use v = sqrt(4·h·25). Clinging while holding left kicks toward positive x,
    /// away from the wall, and holding right kicks toward negative x. On the ground it is a plain
    /// vertical jump.
    /// </summary>
    private void WhenSpaceDown()
    {
        if (_animator.GetBool("Climb") && isLeft)
        {
            _velocity.x = Mathf.Sqrt(4 * jumpLength * -normal_gravity);
            _velocity.y = Mathf.Sqrt(4 * jumpHeight * -normal_gravity);
            isJumping = true;
        }
        else if (_animator.GetBool("Climb") && isRight)
        {
            _velocity.x = -Mathf.Sqrt(4 * jumpLength * -normal_gravity);
            _velocity.y = Mathf.Sqrt(4 * jumpHeight * -normal_gravity);
            isJumping = true;
        }
        else if (_controller.isGrounded && !_animator.GetBool("Climb"))
        {
            _velocity.y = Mathf.Sqrt(4 * jumpHeight * -normal_gravity);
        }
    }
    private void WhenSpace()
    {
    }
    private void WhenSpaceUp()
    {

    }
    public void SetBounce()
    {
        isBounce = true;
    }
    public void SetWind()
    {
        isWind = true;
    }
}
