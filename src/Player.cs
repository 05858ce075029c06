/*
 * Drives the runner character every frame. Update decides whether input is allowed and adds
 * distance and score based on the motor's forward speed. It then reads swipe, tilt or keyboard
 * input into moveDirection, and UpdateMovement passes that direction, rotated into the player's
 * facing, to the CharacterMotor along with jump requests and speed caps. Trigger and
 * controller-hit callbacks open turn windows, store pending turn input, queue jump-pad launches,
 * or kill the player unless a protective state is active. Turns rotate the body by 90 degrees and
 * record a new lane centre that both centre correction and the lateral clamp measure against.
 * Death leads through a coroutine to the continue popup or game over, and Reset or onRevive
 * restore the shared flags, including the static item flags.
 */
using UnityEngine;
using System.Collections;
using ThinksquirrelSoftware.Utilities;
using System.Collections.Generic;

/// <summary>
/// Start and Reset locate the scene objects named dash_dragon, SoundManager, Audio, LevelMaker,
/// FadeController and GameUIController by name. Reset and onRevive then use the cached
/// CharacterMotor and CharacterController without any null check.
/// </summary>
public class Player : MonoBehaviour
{
    /// <summary>
    /// Within this class, speedLeftRight, speedJump and gravity are read only by Wait_OneJump.
    /// </summary>
    public float speedLeftRight = 10f;
    /// <summary>
    /// The inspector value does not last. Start sets it to 12, and every UpdateMovement sets it to
    /// 15. It serves both as the divisor of the distance rate in Update and as the lower clamp
    /// bound for speedForward.
    /// </summary>
    public float speedForwardInit = 10f;
    public float speedJump = 10f;
    public float gravity = 20f;

    /// <summary>
    /// Holds the smoothed accelerometer reading. Each frame it becomes the average of its previous
    /// value and the new reading.
    /// </summary>
    public Vector3 _inputAccel = Vector3.zero;
    Vector3 moveDirection = Vector3.zero;

    /// <summary>
    /// The 250-unit distance milestone whose alert is shown next. It starts at 1, so the first
    /// alert fires at 250 units.
    /// </summary>
    private int runAlertCount = 1;

    private bool isDead = false;
    /// <summary>
    /// Starts true, so UpdateMovement zeroes all movement and disables jumping until Reset,
    /// onRevive, onOneJump or SetStop(false) clears it.
    /// </summary>
    private bool isStop = true;

    private float score = 0;
    private int coinCount = 0;
    private float runDistance = 0;

    /// <summary>
    /// Turn windows. The matching trigger enter sets each flag, and trigger exit or any Turn clears
    /// it.
    /// </summary>
    private bool canTurn = false;
    private bool canTurnLeft = false;
    private bool canTurnRight = false;

    private bool isCenterCorrection = false;
    /// <summary>
    /// Drives Check_CenterCorrection. The values mean: -1 pick a direction, 1 steer toward smaller
    /// local x, 2 steer toward larger local x, 0 snap to the lane centre and finish.
    /// </summary>
    private int _centerCorrection_state = -1;
    /// <summary>
    /// While true, turn input is only recorded in _turnInput, and Check_AutoTurn makes the turn as
    /// soon as a turn window opens.
    /// </summary>
    private bool isAutoTurn = false;

    private bool isBlink = false;
    private bool isContinueBlink = false;

    private bool isJumpPad = false;
    /// <summary>
    /// Set when a jump pad launches the player, cleared in OnLand, and exposed through IsPadJump.
    /// </summary>
    private bool _isPadJump = false;
    private bool _isEventJump = false;
    private bool _isFeverJump = false;
    private bool _isFeverTime = false;
    /// <summary>
    /// True while the player is inside one of the PendingInput triggers. Left or right swipes made
    /// inside it are stored in _pendingInput.
    /// </summary>
    private bool _isPendingInput_Trigger = false;

    /// <summary>
    /// These flags are static, so every Player instance shares one copy and other scripts can reach
    /// them through the class name.
    /// </summary>
    public static bool isEnableInput = false;

    public static bool isMagneticItem = false;
    public static bool isShieldItem = false;
    public static bool isDashItem = false;
    /// <summary>
    /// UpdateMovement overwrites this with 28 each frame before it is used as the dash speed cap.
    /// </summary>
    static int _dashSpeed = 24;

    /// <summary>
    /// Encodes the requested turn: 0 none, 1 right, 2 left. Check_AutoTurn reads it on two-way
    /// blocks.
    /// </summary>
    private int _turnInput = 0;
    /// <summary>
    /// Uses the same encoding as _turnInput. Check_PendingInput consumes it once a turn window
    /// opens.
    /// </summary>
    private int _pendingInput = 0;

    /// <summary>
    /// UpdateMovement recomputes it every frame as the opposite of isStop. It gates the swipe-up
    /// and Jump-button requests.
    /// </summary>
    bool canJump = false;

    /// <summary>
    /// UpdateMovement resets both to true each frame in game camera state, then clears one when the
    /// player sits at the 2-unit lateral limit. UpdateInput refuses full-strength steering toward a
    /// cleared side.
    /// </summary>
    private bool canMoveLeft = false;
    private bool canMoveRight = false;

    private Vector2 startTouchPos;

    /// <summary>
    /// Grows by 0.03 per second in UpdateMovement and is clamped to the range speedForwardInit to
    /// 20.
    /// </summary>
    private float speedForward;

    /// <summary>
    /// While true, Update skips UpdateMovement, GetControlPlayer returns the dragon, and distance
    /// is accrued at a fixed speed of 36.
    /// </summary>
    public bool isDragonItem = false;

    /// <summary>
    /// Lane centre along the player's lateral axis. It is measured in the frame produced by
    /// InverseTransformDirection(position), which rotates the world position into the player's
    /// facing.
    /// </summary>
    private float _curPlatformPosX = 0.0f;
    
    /// <summary>
    /// Within this class, used only by Wait_OneJump.
    /// </summary>
    public Vector3 playerVelocity;

    public GameObject puffFx;
    public GameObject trailFx;
    /// <summary>
    /// Every renderer in this array is switched off and on by the two blink coroutines.
    /// </summary>
    public GameObject[] renderObjects;

    private CharacterController characterController;
    private GameObject redDragon;

    private SoundManager soundManager;
    private AudioChannels audioChannel;
    private LevelMaker levelMaker;

    private FadeController _fadeController;
    private GameUIController _gameUIController;

    private CharacterMotor characterMotor;
    private PlayerInput       _playerInput;
    private PlayerAnimation   _playerAnimation;

    /// <summary>
    /// Caches the components on this GameObject that the rest of the class uses through these
    /// fields.
    /// </summary>
    void Awake()
    {
        characterController = GetComponent<CharacterController>();

        characterMotor = GetComponent<CharacterMotor>();
        if (characterMotor == null)
            DebugX.Log("!!!!!!!!!!!!! [ERROR] characterMotor = null");

        _playerInput      = GetComponent<PlayerInput>();
        _playerAnimation  = GetComponent<PlayerAnimation>();
    }

    // Use this for initialization
    void Start()
    {
        DebugX.Warning("[Player] Start ()");

        // The dash dragon is parked far below the level at y -90000 until onRide_Dragon moves it
        // next to the player.
        redDragon = GameObject.Find("dash_dragon");
        redDragon.transform.position = new Vector3(0.0f, -90000.0f, 0.0f);

        GameObject goSoundManager = GameObject.Find("SoundManager");
        soundManager = goSoundManager.GetComponent<SoundManager>();

        GameObject goAudio = GameObject.Find("Audio");
        audioChannel = goAudio.GetComponent<AudioChannels>();

        GameObject goLevelMaker = GameObject.Find("LevelMaker");
        levelMaker = goLevelMaker.GetComponent<LevelMaker>();

        GameObject goFadeController = GameObject.Find("FadeController");
        _fadeController = goFadeController.GetComponent<FadeController>();

        GameObject goGameUIController = GameObject.Find("GameUIController");
        _gameUIController = goGameUIController.GetComponent<GameUIController>();

        // Overrides the inspector value. The clamp in the first UpdateMovement raises speedForward
        // from 12 to 15.
        speedForwardInit = 12f;
        speedForward = speedForwardInit;
    }

    /// <summary>
    /// Passing true zeroes moveDirection and disables jumping from the next UpdateMovement. Passing
    /// false lets both resume.
    /// </summary>
    public void SetStop(bool x)
    {
        isStop = x;
    }

    public float GetScore()
    {
        return score;
    }

    public int GetCoinCount()
    {
        return coinCount;
    }

    public bool IsDead()
    {
        return isDead;
    }

    /// <summary>
    /// Restarts a run from scratch. It clears counters, item flags and turn state, stops every
    /// coroutine, returns the player to the spawn pose and the camera to its start pose, and looks
    /// up the scene objects again.
    /// </summary>
    public void Reset()
    {
        DebugX.Warning("[Player] Reset ()");
        
        isDead = false;
        isStop = false;
        score = 0;
        runDistance = 0;
        runAlertCount = 1;
        coinCount = 0;

        speedForward = speedForwardInit;

        moveDirection = Vector3.zero;
        playerVelocity = new Vector3(0f, 0f, 0f);
        
        _inputAccel = Vector3.zero;

        // Update sets this back to true on the next frame unless one of its vetoes applies.
        isEnableInput = false;

        canJump = false;

        _isEventJump = false;
        _isFeverJump = false;
        _isPadJump = false;
        _isFeverTime = false;
        _isPendingInput_Trigger = false;

        isDashItem = false;

        isDragonItem = false;
        isMagneticItem = false;
        isShieldItem = false;

        isCenterCorrection = false;
        isAutoTurn = false;

        isBlink = false;
        isContinueBlink = false;

        _turnInput = 0;
        _pendingInput = 0;

        // Leaves the state at 0 rather than -1. The first Check_CenterCorrection after the next
        // Turn therefore snaps straight to the lane centre instead of steering toward it.
        _centerCorrection_state = 0;

        _curPlatformPosX = 0.0f;

        canTurn = false;
        canTurnLeft = false;
        canTurnRight = false;

        characterController = GetComponent<CharacterController>();

        characterMotor = GetComponent<CharacterMotor>();
        if (characterMotor == null)
            DebugX.Log("!!!!!!!!!!!!! [ERROR] characterMotor = null");

        // Stops a pending game-over, continue, fever, blink or slide coroutine from the previous
        // run so it cannot change state after the restart.
        StopAllCoroutines();

        // Turns the motor and controller back on, because onDie disabled both.
        characterMotor.enabled = true;
        characterController.enabled = true;

        transform.rotation = Quaternion.identity;
        // This is the spawn point. onRevive uses the same position and rotation.
        transform.position = new Vector3(0.0f, 2.1f, -5.95f);
        characterMotor.SetVelocity(new Vector3(0f, 0f, 0f));

        Global.mainCamera.transform.position = new Vector3(2.0f, 6.0f, 10.0f);
        Global.mainCamera.transform.rotation = Quaternion.Euler (19.12671f, 180.0f, 1.5258f);

        GameObject gui_control = GameObject.Find("GameUIController");
        _gameUIController = gui_control.GetComponent<GameUIController>();
        _gameUIController.Reset_StarItem();
        
        // Parks the dragon again and resets its PlayerHelper, in case the previous run ended while
        // riding it.
        redDragon = GameObject.Find("dash_dragon");
        redDragon.transform.position = new Vector3(0.0f, -90000.0f, 0.0f);
        PlayerHelper _playerHelper = redDragon.GetComponent<PlayerHelper>();
        _playerHelper.Reset();

        _playerInput.Reset();        
        _playerAnimation.Reset();
        
		GameObject goSoundManager = GameObject.Find("SoundManager");
        soundManager = goSoundManager.GetComponent<SoundManager>();

        GameObject goAudio = GameObject.Find("Audio");
        audioChannel = goAudio.GetComponent<AudioChannels>();

        GameObject goLevelMaker = GameObject.Find("LevelMaker");
        levelMaker = goLevelMaker.GetComponent<LevelMaker>();

        GameObject goFadeController = GameObject.Find("FadeController");
        _fadeController = goFadeController.GetComponent<FadeController>();
    }
    
    /// <summary>
    /// Adds x directly, so a negative argument lowers the score.
    /// </summary>
    public void Inc_Score(int x)
    {
        score += x;
    }
    public void Inc_CoinCount(int x)
    {
        coinCount += x;
    }

    public void SetAutoTurn(bool x)
    {
        DebugX.Warning("[SetAutoTurn]");
        isAutoTurn = x;
    }

    /// <summary>
    /// Returns the dragon while isDragonItem is true and this GameObject otherwise, so callers
    /// follow whichever body is actually moving.
    /// </summary>
    public GameObject GetControlPlayer()
    {
        GameObject returnObj = gameObject;
        if (isDragonItem)
            returnObj = redDragon;

        return returnObj;
    }

    /// <summary>
    /// Returns the player to world x 0 and z 0 at the current height, faces it along the identity
    /// rotation and resets the lane centre. For example, from (3, 2, 40) the offset is (-3, 0,
    /// -40). Because the move goes through CharacterController.Move, collisions along the way can
    /// stop it short.
    /// </summary>
    public void Reset_OriginPosition()
    {
        transform.rotation = Quaternion.identity;

        Vector3 cur_pos = transform.position;
        Vector3 new_pos = new Vector3 (0.0f, cur_pos.y, 0.0f);
        var offset = new_pos - transform.position;
        characterController.Move(offset);
        characterMotor.SetVelocity(new Vector3(0f, 0f, 0f));

        _curPlatformPosX = 0.0f;
    }

    /// <summary>
    /// Truncates toward zero, so 249.9 reports as 249.
    /// </summary>
    public int GetRunDistance()
    {
        return (int)runDistance;
    }

    public void ResetRunDistance()
    {
        runDistance = 0;
    }

    public void ResetScore()
    {
        score = 0;
    }

    /// <summary>
    /// Returns true if any of six protective flags is set: shield, dash, dragon, either blink, or
    /// fever. Deadly contacts then leave the player alive.
    /// </summary>
    private bool IsSuperState()
    {
        if(isShieldItem == true 
            || isDashItem == true 
            || isDragonItem == true
            || isBlink == true
            || isContinueBlink == true
            || _isFeverTime == true)
            return true;

        return false;
    }

    public bool IsPadJump()
    {
        return _isPadJump;
    }

    /// <summary>
    /// Moves through CharacterController.Move rather than setting the position, so the controller's
    /// collision handling applies to the move.
    /// </summary>
    private void MoveToPosition(Vector3 movePos)
    {
        DebugX.Warning("[Player] MoveToPosition()");

        var offset = movePos - transform.position;
        characterController.Move(offset);
    }

    /// <summary>
    /// Handles at most one swipe per frame, checked in the order up, down, left, right. A left or
    /// right swipe turns immediately only without auto-turn and inside a matching window; otherwise
    /// it is stored in _turnInput for Check_AutoTurn.
    /// </summary>
    void UpdateSwipe()
    {
        if (_playerInput.IsSwipeUp())
        {
            if (canJump)
            {
                // 2.2 is the normal jump height. UpdateMovement uses 4.6 for event jumps, 8 for
                // fever jumps and 10 for jump pads.
                characterMotor.jumping.baseHeight = 2.2f;
                characterMotor.inputJump          = true;
            }
        }
        else if (_playerInput.IsSwipeDown())
        {
            // Starts a slide only from the RUN state, so it does not interrupt a jump, ride or
            // another slide.
            if (_playerAnimation.State == PlayerAnimation.eState.RUN)
                StartCoroutine("Wait_Slide");
        }
        else if (_playerInput.IsSwipeLeft())
        {
            if (!isAutoTurn)
            {
                if (canTurnLeft || canTurn)
                    Turn("Left");
                else
                    _turnInput = 2;
            }
            else
            {
                _turnInput = 2;
            }

            // Pending input is recorded only without auto-turn, and it is recorded even when the
            // swipe already turned immediately.
            if (!isAutoTurn)
            {
                if (_isPendingInput_Trigger)
                    _pendingInput = 2;
            }
        }
        else if (_playerInput.IsSwipeRight())
        {
            if (!isAutoTurn)
            {
                if (canTurnRight || canTurn)
                    Turn("Right");
                else
                    _turnInput = 1;
            }
            else
            {
                _turnInput = 1;
            }

            if (!isAutoTurn)
            {
                if (_isPendingInput_Trigger)
                    _pendingInput = 1;
            }
        }             
    }

    // Update is called once per frame
    void Update()
    {
        // Input is re-enabled every frame and then vetoed by the intro camera, death, or any state
        // but Play. Anything that sets isEnableInput elsewhere is overwritten on the next Update.
        isEnableInput = true;

        if (Global.cameraScript._state == SimpleCamera.eState.Intro)
            isEnableInput = false;

        if (isDead)
            isEnableInput = false;

        // Distance, alerts and tutorial steps count only in a run, not on the title or select screens.
        if (Global.gameController.GetState() != GameController.eGameState.Play)
            isEnableInput = false;

        // Distance, score, the HUD and milestone alerts advance only on frames where input is
        // enabled.
        if (isEnableInput)
        {
            // 캐릭터 최대 속도 차이에 따른 distance 증가량 변동
            float cur_speed = characterMotor.movement.maxForwardSpeed;
            if (isDragonItem)
                cur_speed = 36f;
            float speed_rate = cur_speed / speedForwardInit;
            // Distance grows at 10 units per second scaled by the speed ratio. At a max forward
            // speed of 15 against speedForwardInit 15 that is 10 per second; at the dash cap of 28
            // about 18.7; while riding the dragon 36/15 gives 24 per second. Score grows by the
            // same amount.
            float delta_distance = 10f * Time.deltaTime * speed_rate;            
            
            // Distance 증가
            runDistance += delta_distance;

            // Score 증가
            score += delta_distance * 1.0f;

            int _score = (int)score;
            _gameUIController.UpdateScore(_score);
            _gameUIController.UpdateCoin(coinCount);

            // 튜토리얼 도중에는 distance alert이 표시되지 않아야 한다.
            if (Global.tutorialController.IsTutorialStart() == false)
            {
                // Integer division gives the milestone band. At 500.4 units, 500/250 = 2. If
                // runAlertCount is 2, the alert shows 500 and the counter moves to 3, so each band
                // alerts once.
                int goalDistance = (int)runDistance;
                if ((goalDistance / 250) == runAlertCount)
                {
                    DebugX.Log("[Player] runAlertCount = " + runAlertCount);
                    ++runAlertCount;

                    goalDistance = (runAlertCount - 1) * 250;
                    _gameUIController.onShow_Distance(goalDistance);
                }
            }
        }



        // -=-= Handle Inputs =-=-
		if (isEnableInput)
			UpdateInput();
        // -=-= Handle Movement =-=-

        bool _updateMovement = true;
        // Movement is skipped while riding the dragon or dead. The dragon carries the player, and
        // onDie has already disabled the controller.
        if(isDragonItem == true || isDead == true)
            _updateMovement = false;
        if(_updateMovement == true)
            UpdateMovement();

        // Runs every frame, whether or not input is enabled.
        Global.tutorialController.Tutorial_Update();
    }
    
    /// <summary>
    /// Runs only with auto-turn on and makes the turn as soon as any turn window opens. On a block
    /// that turns both ways with no stored input, Random.Range(0, 10) chooses: 0 to 4 and 9 turn
    /// right and 5 to 8 turn left, so right is taken 6 times in 10.
    /// </summary>
    private void Check_AutoTurn()
    {
        // AutoTurn 을 수행한다.
        if (canTurn || canTurnLeft || canTurnRight)
        {
            // The window flags are cleared before Turn is called. If Turn returns early on
            // Check_TurnBlock, it is not retried in this window.
            bool _turnResult = false;
                _turnResult = true;

            if (_turnResult == true)
            {
                canTurn      = false;
                canTurnLeft  = false;
                canTurnRight = false;

                Platform.BlockType current_platform = levelMaker.GetCurrent_TurnBlockType();
                
                if (current_platform == Platform.BlockType.BT_BOTH_TURN)
                {
                    if (_turnInput == 0)
                    {
                        DebugX.Log("[Player] AutoTurn BT_BOTH_TURN");
                        int _result = Random.Range(0, 10);
                        if (_result >= 0 && _result < 5)
                            Turn("Right");
                        else if (_result >= 5 && _result < 9)
                            Turn("Left");
                        else
                            Turn("Right");
                    }
                    else if (_turnInput == 1)
                    {
                        Turn("Right");
                    }
                    else if (_turnInput == 2)
                    {
                        Turn("Left");
                    }
                }
                else if (current_platform == Platform.BlockType.BT_RIGHT_TURN)
                {
                    DebugX.Log("[Player] AutoTurn BT_RIGHT_TURN");

                    Turn("Right");
                }
                else if (current_platform == Platform.BlockType.BT_LEFT_TURN)
                {
                    DebugX.Log("[Player] AutoTurn BT_LEFT_TURN");

                    Turn("Left");
                }
            }
        }   
    }

    private void Check_CenterCorrection()
    {
        // 롤링된 지형 중앙 보정
        if (isCenterCorrection)
        {
            // tempPos.x is the lateral offset in the player's facing frame, the same frame that
            // _curPlatformPosX is stored in.
            Vector3 tempPos = transform.InverseTransformDirection(transform.position);
            float tempPosX = tempPos.x;

            // Example: from state -1 with tempPosX 1.3 and a centre of 0, the state becomes 1.
            // Each later frame steers with x = -1 until tempPosX is at most 0, and state 0 then
            // snaps to exactly 0. The correction takes at least three frames.
            if (_centerCorrection_state == -1)
            {
                if (tempPosX > _curPlatformPosX)
                    _centerCorrection_state = 1;
                else if (tempPosX < _curPlatformPosX)
                    _centerCorrection_state = 2;
                else if (tempPosX == _curPlatformPosX)
                    _centerCorrection_state = 0;
            }
            else if (_centerCorrection_state == 1)
            {
                // This runs after UpdateInput, so during a correction it overrides the player's
                // own lateral input.
                moveDirection.x = -1;
                if (tempPosX <= _curPlatformPosX)
                    _centerCorrection_state = 0;
            }
            else if (_centerCorrection_state == 2)
            {
                moveDirection.x = 1;
                if (tempPosX >= _curPlatformPosX)
                    _centerCorrection_state = 0;
            }
            else if (_centerCorrection_state == 0)
            {
                DebugX.Log("[Player Check_CenterCorrection()] _centerCorrection_state == 0");

                _centerCorrection_state = -1;

                isCenterCorrection = false;

                moveDirection.x = 0;
                Vector3 new_pos   = new Vector3(_curPlatformPosX, tempPos.y, tempPos.z);
                // TransformDirection undoes the InverseTransformDirection above, turning the
                // corrected local coordinates back into a world position.
                new_pos           = transform.TransformDirection(new_pos);
                transform.position = new_pos;
            }
        }
    }

    /// <summary>
    /// Turns as soon as a window opens for a swipe stored in _pendingInput. A right request returns
    /// straight after its turn. The value is cleared only on leaving the PendingInput trigger; Turn
    /// closes the windows, so it does not turn twice.
    /// </summary>
    private void Check_PendingInput()
    {
        if (_pendingInput == 0)
            return;
        
        if (canTurn || canTurnLeft || canTurnRight)
        {
            if (_pendingInput == 1)
            {
                if (canTurnRight || canTurn)
                {
                    Turn("Right");
                    return;
                }
            }

            if (_pendingInput == 2)
            {
                if (canTurnLeft || canTurn)
                {
                    Turn("Left");
                }
            }
        }
    }

    /// <summary>
    /// Swipes are read on every platform. Lateral steering then comes from the accelerometer on
    /// iPhone and Android and from the keyboard elsewhere, and only in the Game camera state.
    /// </summary>
    private void UpdateInput()
    {
        // 폰은 swipe 로 인풋을 받는다.
        UpdateSwipe();

        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            if (Global.cameraScript._state == SimpleCamera.eState.Game)
            {
                // 가속도계 필터링(지나친 흔들림 방지)
                _inputAccel = (_inputAccel + Input.acceleration) * 0.5f;

                // Example: a previous value of 0.2 and a new reading of 0.0 average to 0.1. Each
                // older reading loses half its weight per frame.
                moveDirection.x = _inputAccel.x;

                // Tilt within ±0.07 gives no steering. Beyond it, steering snaps to full ±1, but
                // only toward a side that the lateral clamp has not closed.
                float _posSpace = 0.07f;
                if (moveDirection.x > _posSpace && canMoveRight)
                {
                    moveDirection.x = 1.0f;
                }
                else if (moveDirection.x < -_posSpace && canMoveLeft)
                {
                    moveDirection.x = -1.0f;
                }
                else
                {
                    moveDirection.x = 0;
                }
            }
        }
        else
        {
            if (Global.cameraScript._state == SimpleCamera.eState.Game)
            {
                // 컴퓨터에서는 키보드로 인풋을 받는다.
                moveDirection.x = Input.GetAxis("Horizontal");

                // The keyboard axis uses a wider dead zone of ±0.3 and the same snap to ±1.
                if (moveDirection.x > 0.3f && canMoveRight)
                {
                    moveDirection.x = 1.0f;
                }
                else if (moveDirection.x < -0.3f && canMoveLeft)
                {
                    moveDirection.x = -1.0f;
                }
                else
                {
                    moveDirection.x = 0;
                }

                // E turns right and Q turns left, following the same rules as swipes. Unlike
                // swipes, keys do not set _pendingInput.
                if (Input.GetKeyDown(KeyCode.E))
                {
                    if (!isAutoTurn)
                    {
                        if (canTurn || canTurnRight)
                            Turn("Right");
                        else
                            _turnInput = 1;
                    }
                    else
                    {
                        _turnInput = 1;
                    }
                }

                if (Input.GetKeyDown(KeyCode.Q))
                {
                    if (!isAutoTurn)
                    {
                        if (canTurnLeft || canTurn)
                            Turn("Left");
                        else
                            _turnInput = 2;
                    }
                    else
                    {
                        _turnInput = 2;
                    }
                }

                if (Input.GetKeyDown(KeyCode.DownArrow))
                {
                    // RUN 애니메이션 에서만 슬라이딩 가능
                    if (_playerAnimation.State == PlayerAnimation.eState.RUN)
                        StartCoroutine("Wait_Slide");
                }

                // GetButton is true on every frame the button is held, so holding Jump keeps
                // requesting a jump.
                if (canJump)
                {
                    bool _jump = Input.GetButton("Jump");
                    if (_jump == true)
                    {
                        characterMotor.jumping.baseHeight = 2.2f;
                        characterMotor.inputJump = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The one-shot jump requests come first, and each clears its own flag so it fires on one frame
    /// only. Then come forward motion, pending and automatic turns, centre correction, the stop
    /// check, the handoff of the direction to the motor, the speed caps and the lateral clamp.
    /// </summary>
    void UpdateMovement()
    {                
        if (isJumpPad)
        {
            isJumpPad = false;

            characterMotor.jumping.baseHeight = 10.0f;
            characterMotor.inputJump = true;
            _isPadJump = true;
            DebugX.Warning("[Player] isJumpPad = true");
        }

        if (_isFeverJump)
        {
            _isFeverJump = false;

            characterMotor.jumping.baseHeight = 8.0f;
            characterMotor.inputJump = true;

            // The fever coroutine starts on the same frame as the fever jump.
            StartCoroutine("Wait_Change_FeverStage");

            DebugX.Warning("[Player] _isFeverJump = true");
        }

        if (_isEventJump)
        {
            _isEventJump = false;

            characterMotor.jumping.baseHeight = 4.6f;
            characterMotor.inputJump = true;

            DebugX.Warning("[Player] _isEventJump = true");
        }

        if (Global.cameraScript._state != SimpleCamera.eState.Game || Global.gameController.GetState() != GameController.eGameState.Play)
        {
            moveDirection.x = 0;
            moveDirection.z = 0;
        }
        // Forward input is always 1 at this point, so the player runs forward unless isStop zeroes
        // the vector below.
        moveDirection.z = 1;

        // 롤링된 block 이 소환되기 전에 인풋을 주었을 경우...
        Check_PendingInput();

        // <Turn Tuen> 맵이라면...
        if (isAutoTurn)
        {
            // Auto-turn runs after the pending-input check. Either one can take the turn, and Turn
            // closes the windows for the other.
            Check_AutoTurn();
        }

        Check_CenterCorrection();

        // Zeroing the whole vector also cancels any centre-correction steering set just above.
        if (isStop == true)
        {
            moveDirection = Vector3.zero;
            canJump = false;
        }
        else
        {
            canJump = true;
        }
        // Rotates the local direction into the player's current facing, so z = 1 always means
        // forward along whichever way the last Turn pointed.
        characterMotor.inputMoveDirection = transform.rotation * moveDirection;

        // 달려가는 속도 업그레이드
        speedForwardInit = 15f;
        // speedForward ramps by 0.03 per second, so rising from 15 to 20 takes about 167 seconds.
        // The clamp also lifts the 12 set in Start up to 15 on the first frame.
        float _speedForwardMax = 20;
        speedForward += Time.deltaTime * 0.03f;
        speedForward = Mathf.Clamp(speedForward, speedForwardInit, _speedForwardMax);

        // Dash replaces the forward cap with 28. speedForward keeps ramping underneath and takes
        // over again when dash ends.
        _dashSpeed = 28;
        float set_speed = speedForward;
        if (isDashItem)
            set_speed = _dashSpeed;

        characterMotor.movement.maxForwardSpeed = set_speed;
        characterMotor.movement.maxBackwardsSpeed = set_speed;
        // Sideways speed is fixed at 4.6 in every state.
        characterMotor.movement.maxSidewaysSpeed = 4.6f;


        // 좌, 우로 움직이기 제한
        if(Global.cameraScript._state == SimpleCamera.eState.Game)
        {
            canMoveRight = true;
            canMoveLeft = true;

            // 캐릭터의 LocalPosition 을 구함
            Vector3 tempPos = transform.InverseTransformDirection(transform.position);
            
            // Keeps the player within 2 units of the lane centre. With a centre of 0 and local x
            // 2.3, the position is set to x 2 and canMoveRight becomes false, so the next
            // UpdateInput refuses further rightward steering. The position is written directly
            // rather than through the controller.
            float _turnSpace = 2.0f;
            if (tempPos.x - _curPlatformPosX >= _turnSpace)
            {
                canMoveRight = false;

                Vector3 new_pos   = new Vector3(_curPlatformPosX + _turnSpace, tempPos.y, tempPos.z);
                new_pos           = transform.TransformDirection(new_pos);
                transform.position = new_pos;
            }

            if (tempPos.x - _curPlatformPosX <= -_turnSpace)
            {
                canMoveLeft = false;

                Vector3 new_pos   = new Vector3(_curPlatformPosX - _turnSpace, tempPos.y, tempPos.z);
                new_pos           = transform.TransformDirection(new_pos);
                transform.position = new_pos;
            }
        }

    }

    #region Collision
    /// <summary>
    /// The tag chain and the name chain below are separate if/else chains, so one collider can
    /// match one branch of each.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // While the camera is in the title state, all trigger contacts are ignored so the player
        // cannot die or pick up turns during setup.
        if (Global.mainCamera && Global.cameraScript._state == SimpleCamera.eState.Title)
            return;

        // A dead zone kills regardless of protective states. onDie returns at once if the player
        // is already dead.
        if (other.tag == "Dead Zone")
        {
            onDie();
        }
        else if (other.tag == "Enemy")
        {
            // Enemy, Golem and Obstacle contacts follow the same pattern. The player dies unless
            // protected; dash also knocks the object into its Blow state with a crash sound; any
            // contact uses up an active shield.
            if (IsSuperState() == false)
            {
                onDie();
            }

            if (isDashItem)
            {
                Enemy _enemy = other.gameObject.GetComponent<Enemy>();
                _enemy.changeState(Enemy.eState.Blow);

                audioChannel.PlayOneShot(soundManager.crash5Sound);
            }

            if (isShieldItem)
            {
                PlayerItem playerItem = gameObject.GetComponent<PlayerItem>();
                playerItem.Off_ShieldItem();
            }
        }
        else if (other.tag == "Golem")
        {
            if (IsSuperState() == false)
            {
                onDie();
            }

            if (isDashItem)
            {
                Golem _golem = other.gameObject.GetComponent<Golem>();
                _golem.changeState(Golem.eState.Blow);

                audioChannel.PlayOneShot(soundManager.crash5Sound);
            }

            if (isShieldItem)
            {
                PlayerItem playerItem = gameObject.GetComponent<PlayerItem>();
                playerItem.Off_ShieldItem();
            }
        }
        else if (other.tag == "Obstacle")
        {
            if (IsSuperState() == false)
            {
                onDie();
            }

            if (isDashItem)
            {
                Obstacle _obstacle = other.gameObject.GetComponent<Obstacle>();

                if (_obstacle)
                {
                    _obstacle.changeState(Obstacle.eState.Blow);
                    audioChannel.PlayOneShot(soundManager.crash5Sound);
                }
            }

            if (isShieldItem)
            {
                PlayerItem playerItem = gameObject.GetComponent<PlayerItem>();
                playerItem.Off_ShieldItem();
            }
        }
        else if (other.tag == "Turning")
        {
            // The three turn tags open the window that Turn, Check_PendingInput and Check_AutoTurn
            // test.
            canTurn = true;
        }
        else if (other.tag == "Turning Left")
        {
            canTurnLeft = true;
        }
        else if (other.tag == "Turning Right")
        {
            canTurnRight = true;
        }
        else if (other.tag == "jumpPad")
        {
            onJumpPad();
        }

        // This clone name is checked by name, not tag. Unprotected, the player dies. Protected,
        // the object is removed from the level and replaced by a break prefab at its pose, whose
        // pieces fly off and are destroyed after 3 seconds.
        if (other.name == "stage03_obj05(Clone)")
        {
            if (IsSuperState() == false)
            {
                onDie();
            }
            else
            {
                GameObject cur_platformObject = other.gameObject;

                levelMaker.Remove_PlaformObject(cur_platformObject);

                GameObject breakObject = (GameObject)Instantiate(Global.prefabLoader.stage03_pillar_break);
                breakObject.transform.position = cur_platformObject.transform.position;
                breakObject.transform.rotation = cur_platformObject.transform.rotation;

                // The random impulse (x 0 to 5, y 2 to 5, z 10 to 16) is expressed in camera
                // space, so the pieces fly relative to the view rather than the player.
                Vector3 new_force = new Vector3(Random.Range(0.0f, 5.0f), Random.Range(2.0f, 5.0f), Random.Range(10.0f, 16.0f));
                new_force = Global.mainCamera.transform.TransformDirection(new_force);
                // Every direct child of the break prefab is expected to have a rigidbody.
                foreach (Transform child in breakObject.transform)
                {
                    child.rigidbody.AddForce(new_force, ForceMode.Impulse);
                    child.rigidbody.AddTorque(new Vector3(Random.Range(0.0f, 60.0f), Random.Range(0.0f, 60.0f), Random.Range(0.0f, 60.0f)));
                }

                Destroy(breakObject, 3.0f);

                soundManager.PlayEffect(soundManager.crash3Sound);
            }

            if (isShieldItem)
            {
                PlayerItem playerItem = gameObject.GetComponent<PlayerItem>();
                playerItem.Off_ShieldItem();
            }
        }
        else if (other.name == "PendingInput Trigger")
        {
            // The three PendingInput triggers open the pending-input window. The left and right
            // variants also show the matching tutorial prompt while the tutorial runs.
            _isPendingInput_Trigger = true;
        }
        else if (other.name == "PendingInputLeft Trigger")
        {
            _isPendingInput_Trigger = true;

            if (Global.tutorialController.IsTutorialStart())
                Global.tutorialController.TurnLeftInput_Message();
        }
        else if (other.name == "PendingInputRight Trigger")
        {
            _isPendingInput_Trigger = true;

            if (Global.tutorialController.IsTutorialStart())
                Global.tutorialController.TurnRightInput_Message();
        }
    }

    /// <summary>
    /// Leaving a turn window also clears _turnInput, so a direction chosen for one turn does not
    /// carry over to the next.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Turning")
        {
            canTurn = false;
            _turnInput = 0;
        }
        else if (other.tag == "Turning Left")
        {
            canTurnLeft = false;
            _turnInput = 0;
        }
        else if (other.tag == "Turning Right")
        {
            canTurnRight = false;
            _turnInput = 0;
        }
        else if (other.tag == "Warp Gate")
        {
            // A warp gate is ignored while fever time or the post-continue blink is active.
            if(!_isFeverTime && !isContinueBlink)
                levelMaker.onWarpGate();
        }

        if (other.name == "PendingInput Trigger")
        {
            // Leaving a PendingInput trigger drops any pending input that was never used.
            _isPendingInput_Trigger = false;
            _pendingInput = 0;
        }
        else if (other.name == "PendingInputLeft Trigger")
        {
            _isPendingInput_Trigger = false;
            _pendingInput = 0;
        }
        else if (other.name == "PendingInputRight Trigger")
        {
            _isPendingInput_Trigger = false;
            _pendingInput = 0;
        }
    }
    
    /// <summary>
    /// Only logs the collision.
    /// </summary>
    void OnCollisionEnter(Collision theCollision)
    {
        DebugX.Log("[Player] OnCollisionEnter = " + theCollision.gameObject.name);  
    }
    
    /// <summary>
    /// Called for contacts made during CharacterController.Move, and only while the controller is
    /// enabled. All matching here is on exact object names or name substrings.
    /// </summary>
    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (isDead) return;

        if (hit.collider.gameObject.name == "stage02_toilet" || hit.collider.gameObject.name == "show_platform02")
        {
            if (IsSuperState() == false)
            {
                onDie();
            }
        }
        else if (hit.collider.gameObject.name == "stage03_obj07(Clone)")
        {
            if (IsSuperState() == false)
            {
                onDie();
            }                
            else
            {
                GameObject cur_platformObject = hit.collider.gameObject;

                levelMaker.Remove_PlaformObject(cur_platformObject);

                GameObject breakObject = (GameObject)Instantiate(Global.prefabLoader.stage03_dog_break);
                breakObject.transform.position = cur_platformObject.transform.position;
                breakObject.transform.rotation = cur_platformObject.transform.rotation;

                // The dog's pieces get a 10-unit impulse along the player's own forward direction.
                Vector3 new_force = new Vector3(0, 0, 10);
                new_force = transform.TransformDirection(new_force);
                foreach (Transform child in breakObject.transform)
                {
                    child.rigidbody.AddForce(new_force, ForceMode.Impulse);
                }

                Destroy(breakObject, 3.0f);

                soundManager.PlayEffect(soundManager.crash4Sound);
            }

            if (isShieldItem)
            {
                PlayerItem playerItem = gameObject.GetComponent<PlayerItem>();
                playerItem.Off_ShieldItem();
            }
        }
        else if (hit.collider.gameObject.name.Contains("sculpture01_Part"))
        {
            // Objects whose names contain sculpture01_Part or frag are destroyed on contact.
            DebugX.Log("[Player] OnControllerColliderHit = " + hit.collider.gameObject.name);  

            Destroy (hit.collider.gameObject);
        }
        else if (hit.collider.gameObject.name.Contains("frag"))
        {
            DebugX.Log("[Player] OnControllerColliderHit = " + hit.collider.gameObject.name);  

            Destroy (hit.collider.gameObject);
        }
    }
    #endregion

    /// <summary>
    /// Sets auto-turn and isBlink for waitTime seconds while flashing renderObjects. Each cycle
    /// hides them for 0.05 s and shows them for 0.15 s, so 3 seconds gives about 15 flashes.
    /// isBlink makes IsSuperState true and blocks jump pads.
    /// </summary>
    IEnumerator Wait_Blink(float waitTime)
    {
        isAutoTurn = true;
        isBlink = true;

        float endTime = Time.time + waitTime;

        while (Time.time < endTime)
        {
            foreach (GameObject obj in renderObjects)
            {
                obj.renderer.enabled = false;
            }

            yield return new WaitForSeconds(0.05f);

            foreach (GameObject obj in renderObjects)
            {
                obj.renderer.enabled = true;
            }

            yield return new WaitForSeconds(0.15f);
        }
        
        // Auto-turn stays on if dash is still active.
        if (isDashItem == false)
            isAutoTurn = false;
        
        isBlink = false;
    }

    /// <summary>
    /// Works the same as Wait_Blink but sets isContinueBlink, which also suppresses warp gates in
    /// OnTriggerExit.
    /// </summary>
    IEnumerator Wait_ContinueBlink(float waitTime)
    {
        isAutoTurn = true;
        isContinueBlink = true;

        float endTime = Time.time + waitTime;

        while (Time.time < endTime)
        {
            foreach (GameObject obj in renderObjects)
            {
                obj.renderer.enabled = false;
            }

            yield return new WaitForSeconds(0.05f);

            foreach (GameObject obj in renderObjects)
            {
                obj.renderer.enabled = true;
            }

            yield return new WaitForSeconds(0.15f);
        }
        
        if (isDashItem == false)
            isAutoTurn = false;
        
        isContinueBlink = false;
    }

    /// <summary>
    /// Holds the JUMP animation state for 1.6 s, then returns to RUN.
    /// </summary>
    IEnumerator Wait_Jump()
    {
        _playerAnimation.State = PlayerAnimation.eState.JUMP;
        
        yield return new WaitForSeconds(1.6f);        

        _playerAnimation.State = PlayerAnimation.eState.RUN;
    }

    /// <summary>
    /// Slides for 1 s, then returns to RUN. It is started by name, so StopAllCoroutines in Reset
    /// ends it early.
    /// </summary>
    IEnumerator Wait_Slide()
    {
        _playerAnimation.State = PlayerAnimation.eState.SLIDE;

        yield return new WaitForSeconds(1.0f);

        _playerAnimation.State = PlayerAnimation.eState.RUN;
    }

    /// <summary>
    /// After 0.5 s plays the hit sound for the selected character, then after another second
    /// switches to GameOver. When GameConstant.FOR_KAKAO is not 1 it shows the continue popup.
    /// Records are not saved on this path.
    /// </summary>
    IEnumerator Wait_ShowContinue()
    {
        yield return new WaitForSeconds(0.5f);

        if(Global.selectPlayer == Global.ePlayer.Cat)
            soundManager.PlayEffect(soundManager.hitCatSound);
        else
            soundManager.PlayEffect(soundManager.hitDogSound);

        yield return new WaitForSeconds(1.0f);
        
        Global.gameController.changeState(GameController.eGameState.GameOver);

        if (GameConstant.FOR_KAKAO != 1)
        {
            GameObject gui_continue = Global.gameUIController.gui_GameContinue;
            Global.nguiController.Push(gui_continue, true);
        }
    }

    
    /// <summary>
    /// Ends a run. It waits and plays the hit sound, switches to GameOver, updates the best and
    /// total records from this run, saves them, and shows the game-over screen chosen by
    /// GameConstant.FOR_KAKAO.
    /// </summary>
    IEnumerator Wait_ShowGameOver()
    {
        yield return new WaitForSeconds(0.5f);

        if(Global.selectPlayer == Global.ePlayer.Cat)
            soundManager.PlayEffect(soundManager.hitCatSound);
        else
            soundManager.PlayEffect(soundManager.hitDogSound);

        yield return new WaitForSeconds(1.0f);
        
        Global.gameController.changeState(GameController.eGameState.GameOver);
        
        _gameUIController.onShow_NewRecord(false);
        
        // -- Check High Score --
        int _hiScore = GameRecord.Instance.BestScore;
        // The comparison uses the unrounded score, but the truncated value is stored. A score of
        // 1234.7 against a best of 1234 counts as a new record and stores 1234.
        if (score > _hiScore)
        {
            _hiScore = (int)score;
            GameRecord.Instance.BestScore = _hiScore;

            soundManager.PlayEffect(soundManager.newRecordSound);
            
            _gameUIController.onShow_NewRecord(true);

                            // The best score is reported through GPlayerManager only on Android.
                            if (Application.platform == RuntimePlatform.Android)
                {
                    GameObject GPlay = GameObject.Find ("GPlayerManager");
                    GPlayerManager _gPlay = GPlay.GetComponent<GPlayerManager>();
                    _gPlay.reportBestScore ();   
                }
        }

        // -- Check Best Distance --
        int _bestDistance = GameRecord.Instance.BestDistance;
        if (runDistance > _bestDistance)
        {
            _bestDistance = (int)runDistance;
            // Best distance is stored truncated. TotalDistance below also adds the truncated run
            // distance.
            GameRecord.Instance.BestDistance = _bestDistance;
        }

        // -- Add Total Distance --
        GameRecord.Instance.TotalDistance += (int)runDistance;

        // -- Coin : Get Coin Count  --
        int _totalCoin = GameRecord.Instance.Coin;
        // Coin and TotalCoin both grow by this run's coins. BestCoin changes only when it is
        // exceeded.
        _totalCoin += coinCount;
        GameRecord.Instance.Coin = _totalCoin;

        // -- Coin : Best Coin --
        int _bestCoin = GameRecord.Instance.BestCoin;
        if (coinCount > _bestCoin)
        {
            _bestCoin = coinCount;
            GameRecord.Instance.BestCoin = _bestCoin;
        }

        // -- Coin : Total Coin --
        GameRecord.Instance.TotalCoin += coinCount;

        // Saved once, after all record fields are updated and before the game-over UI is pushed.
        GameRecord.Instance.Save();

        if (GameConstant.FOR_KAKAO == 1)
        {
            GameObject gui_GameOver = Global.gameUIController.gui_GameOver_Kakao;
            Global.nguiController.Push(gui_GameOver, true);            
        }
        else
        {
            GameObject gui_GameOver = Global.gameUIController.gui_GameOver;
            Global.nguiController.Push(gui_GameOver, true);
        }



        // playerLevel is fixed at 1, so levelBonus is (1 - 1) * 4 = 0.
        int newHiScore = _hiScore;
        int newScore = (int)score;
        int playerLevel = 1;
        int levelBonus = (playerLevel - 1) * 4;

        if (GameConstant.FOR_KAKAO == 1)
            _gameUIController.UpdateGameOver_Kakao(newHiScore, newScore, coinCount, (int)runDistance, levelBonus);
        else
            _gameUIController.UpdateGameOver(newHiScore, newScore, coinCount, (int)runDistance, levelBonus);
    }

    /// <summary>
    /// Runs fever time. It keeps the player protected through _isFeverTime, waits 1 s, then
    /// switches to the fever stage and music. After the fever duration it fades, restores the
    /// previous stage and music, and lifts the player 16 units.
    /// </summary>
    IEnumerator Wait_Change_FeverStage()
    {
        _isFeverTime = true;

        // 튜토리얼 카운트 11 ~ 12
        Global.tutorialController.SetTutorialCount(6);

        yield return new WaitForSeconds(1.0f);        

        levelMaker.onChange_Stage(LevelMaker.FEVER_STAGE);

        soundManager.PlayFeverBGM();

        if (Global.tutorialController.IsTutorialStart())
            Global.levelMaker.Clear_FixedBlockList();

        int itemLevel = GameRecord.Instance.equipItems[2];
        if (Global.tutorialController.IsTutorialStart())
            itemLevel = 0;
        // Fever lasts 8 seconds plus 2 per level of equipItems[2]. At level 3 that is 14 seconds.
        // In the tutorial the level is treated as 0, giving 8 seconds.
        int sec = 8 + (itemLevel*2);

        // 피버 유지 시간
        yield return new WaitForSeconds(sec);

        _fadeController.FadeOutIn();
        yield return new WaitForSeconds(1.1f);

        levelMaker.onChange_Stage(levelMaker._oldStageNum);

        soundManager.PlayGameBGM();

        Vector3 movePos = new Vector3(0.0f, 16.0f, 0.0f);
        // Raises the player by 16 units through the controller after the stage switch back.
        characterController.Move(movePos);

        _gameUIController.Reset_StarItem();

        // 튜토리얼 카운트 12~13
        Global.tutorialController.SetTutorialCount(7);

        // Protection lasts one more frame after the stage and UI are restored.
        yield return null;
        _isFeverTime = false;
    }

    /// <summary>
    /// Starts the continue sequence.
    /// </summary>
    public void ContinueStart()
    {
        StartCoroutine("Wait_ContinueStage");
    }

    /// <summary>
    /// Starts a fade, waits 1.1 s, revives the player, rebuilds the current stage for a continue,
    /// restarts the game music and returns to Play with the gameplay HUD.
    /// </summary>
    IEnumerator Wait_ContinueStage()
    {
        _fadeController.FadeOutIn();
        yield return new WaitForSeconds(1.1f);

        onRevive();

        levelMaker.onChange_StageContinue(levelMaker.curStageNum);

        soundManager.PlayGameBGM();

		Global.gameController.changeState(GameController.eGameState.Play);
		_gameUIController.Push(_gameUIController.gui_GamePlay, true);
    }
    
    /// <summary>
    /// Moves the player through roughly one second of jump by hand. It starts with an upward speed
    /// of speedJump and loses gravity per second each frame. With 10 and 20, the peak comes after
    /// about 0.5 s.
    /// </summary>
    IEnumerator Wait_OneJump()
    {
        playerVelocity.y = speedJump;
        
        float elapsedTime = 0;
        while (true) {
            elapsedTime += 1.0f * Time.deltaTime;

            playerVelocity.x = moveDirection.x * speedLeftRight;
            playerVelocity.y -= gravity * Time.deltaTime;
            playerVelocity.z = speedForward;
            
            playerVelocity = transform.TransformDirection(playerVelocity);
            characterController.Move(playerVelocity * Time.deltaTime);

            yield return null;
            
            if (elapsedTime >= 1.0)
                break;
        }
    }

    /// <summary>
    /// Queues the 4.6 event jump for the next UpdateMovement and clears isStop so that movement
    /// resumes.
    /// </summary>
    public void onOneJump()
    {
        DebugX.Warning("--------------------- [Player] onOneJump()");

        // 한번 뛰어 오른다.
        _isEventJump = true;
        isStop = false;
    }

    /// <summary>
    /// Switches to the JUMP state, plays the jump sound and hides the trail while airborne.
    /// </summary>
    private void OnJump()
    {
        _playerAnimation.State = PlayerAnimation.eState.JUMP;

        audioChannel.PlayOneShot(soundManager.jumpSound);

        trailFx.particleEmitter.emit = false;
        trailFx.renderer.enabled = false;
    }

    /// <summary>
    /// Switches back to RUN, ends a pad jump, spawns a puff effect parented to the player and shows
    /// the trail again.
    /// </summary>
    private void OnLand()
    {
        DebugX.Log("--------------------- [Player] OnLand()");

        _playerAnimation.State = PlayerAnimation.eState.RUN;

        _isPadJump = false;

        GameObject tempPuffFx = (GameObject)Instantiate(puffFx, transform.position, Quaternion.identity);
        tempPuffFx.transform.parent = transform;

        trailFx.particleEmitter.emit = true;
        trailFx.renderer.enabled = true;

    }

    private void OnFall()
    {
        DebugX.Log("--------------------- [Player] OnFall()");
    }

    /// <summary>
    /// Does nothing unless levelMaker.Check_TurnBlock allows it. Otherwise it closes every turn
    /// window, yaws the body by 90 degrees, starts centre correction toward the new lane centre
    /// from the level maker, and hands the direction to the level maker if it is in its TurnT
    /// state.
    /// </summary>
    private void Turn(string _dir)
    {
        if (levelMaker.Check_TurnBlock() == false)
            return;

        canTurn = false;
        canTurnLeft = false;
        canTurnRight = false;
        
        audioChannel.PlayOneShot(soundManager.turnSound);
        
        if (_dir == "Left")
        {
            // Left subtracts 90 degrees of yaw and Right adds 90. Any other string leaves the
            // heading unchanged but still runs the steps below.
            transform.eulerAngles += new Vector3(0, -90f, 0);
        }
        else if (_dir == "Right")
        {
            transform.eulerAngles += new Vector3(0, 90f, 0);
        }

        // Correction starts on the next UpdateMovement, by which time _curPlatformPosX below
        // already holds the new centre.
        isCenterCorrection = true;

        _curPlatformPosX = levelMaker.Get_CenterPosX_Of_TurnBlock(_dir);
        if (levelMaker._isState_TurnT)
        {
            levelMaker._isState_TurnT = false;
            levelMaker.ReturnTo_State_NotTurnT(_dir);
        }
    }

    public void Set_CurPlatformPosX(float x)
    {
        _curPlatformPosX = x;
    }

    /// <summary>
    /// Begins a run by setting RUN, the gameplay HUD and the Play state. The dragon button appears
    /// only outside the tutorial and when at least 500 coins are banked.
    /// </summary>
    public void onStartRun()
    {
        DebugX.Warning("[Player] onStartRun()");

        _playerAnimation.State = PlayerAnimation.eState.RUN;
        _gameUIController.Push(_gameUIController.gui_GamePlay, true);
        Global.gameController.changeState(GameController.eGameState.Play);

		bool isDragonShow = false;
		if (GameRecord.Instance.Coin >= 500)
			isDragonShow = true;

        if (!Global.tutorialController.IsTutorialStart() && isDragonShow) 
        {
            _gameUIController.onShow_DragonButton ();
        }
    }

    #region Metamorphosis
    public void onDie()
    {
        // A second deadly contact in the same frame finds the player dead already.
        if (isDead) return;

        // Marks the player dead, tips it 0.5 units forward and pitches it by -60 degrees, plays
        // the slide clip, crash sound and camera shake, and turns off item particles.
        DebugX.Log("---------------------- Player onDie()");

        isDead = true;

        transform.Translate(new Vector3(0, 0, 0.5f), Space.Self);
        transform.Rotate(new Vector3(-60f, 0, 0));

        _playerAnimation.State = PlayerAnimation.eState.SLIDE;

        animation.Play("slide");
        

        soundManager.PlayEffect(soundManager.crashSound);

        ThinksquirrelSoftware.Utilities.CameraShake.Shake();

        PlayerItem _playerItem = GetComponent<PlayerItem> ();
        _playerItem.AllOff_ParticleEffect ();
        
        // With both components disabled the body stops moving, and no controller hits arrive until
        // onRevive or Reset re-enables them.
        characterMotor.enabled = false;
        characterController.enabled = false;

        // The tutorial and the Kakao build, which has no continue popup, go straight to game over;
        // normal play offers a continue.
        if (Global.tutorialController.IsTutorialStart() || GameConstant.FOR_KAKAO == 1)
            StartCoroutine("Wait_ShowGameOver");
        else
            StartCoroutine("Wait_ShowContinue");
    }

    /// <summary>
    /// Brings the player back after a continue. It restores the spawn pose and clears item, turn
    /// and correction state as Reset does, but keeps score, distance, coins, milestone count and
    /// forward speed.
    /// </summary>
    public void onRevive()
    {
        DebugX.Log("---------------------- Player onRevive()");

        isDead = false;
        isStop = false;
        _isEventJump = false;
        _isFeverJump = false;
        _isPadJump = false;
        _isFeverTime = false;
        _isPendingInput_Trigger = false;
        isDashItem = false;
        isDragonItem = false;
        isMagneticItem = false;
        isShieldItem = false;
        isCenterCorrection = false;
        isAutoTurn = false;
        isBlink = false;
        isContinueBlink = false;
        
        _turnInput = 0;
        _pendingInput = 0;
        _centerCorrection_state = 0;
        _curPlatformPosX = 0.0f;

        canTurn = false;
        canTurnLeft = false;
        canTurnRight = false;

        characterMotor.enabled = true;
        characterController.enabled = true;

        transform.rotation = Quaternion.identity;
        transform.position = new Vector3(0.0f, 2.1f, -5.95f);
        characterMotor.SetVelocity(new Vector3(0f, 0f, 0f));
        
        _playerInput.Reset();
        _playerAnimation.Reset();
        _playerAnimation.State = PlayerAnimation.eState.RUN;

        // After a continue the player blinks for 6 seconds. The blink also switches on auto-turn
        // and invulnerability; a blink still running from before the death would end inside it and
        // switch them off, so it stops first.
        StopCoroutine("Wait_Blink");
        // The 6-second continue blink also gives auto-turn and protection from IsSuperState.
        StopCoroutine("Wait_ContinueBlink");
        StartCoroutine("Wait_ContinueBlink", 6.0f);

        // UpdateInput only reads steering and keys in the Game camera state.
        Global.cameraScript._state = SimpleCamera.eState.Game;
    }
    #endregion

    #region EventFunc
    /// <summary>
    /// Ignored during dash or either blink. Otherwise it queues the 10-unit pad jump, which the
    /// next UpdateMovement performs.
    /// </summary>
    public void onJumpPad()
    {
        DebugX.Warning("---------------------- Player onJumpPad()");

        if (isDashItem == true || isBlink == true || isContinueBlink == true)
            return;

        isJumpPad = true;
    }

    /// <summary>
    /// Queues the fever jump. The next UpdateMovement performs it at height 8 and starts
    /// Wait_Change_FeverStage.
    /// </summary>
    public void onFever()
    {
        DebugX.Warning("---------------------- Player onJumpPad()");

        // 피버 모드 Jump 를 뛰어 오른다.
        _isFeverJump = true;
    }
    
    /// <summary>
    /// Places the dragon at x 0, height 2 and the player's z, facing the same way. It disables the
    /// motor, walks the joint1 &gt; joint7 &gt; joint8 &gt; rideNode chain, parents the player to
    /// joint8 at the rideNode pose, hides the trail and points the camera at the dragon.
    /// </summary>
    public void onRide_Dragon()
    {
        DebugX.Log("---------------------- Player onRide_Dragon()");

        if (redDragon == null)
            DebugX.Log("!!!!!!!!!!!!!! [ERROR] redDragon = null");

        Vector3 new_pos = new Vector3(0, 2.0f, transform.position.z);
        redDragon.transform.position = new_pos;
        redDragon.transform.rotation = transform.rotation;

        // The motor is disabled so it does not drive the player while the player is parented to
        // the dragon.
        characterMotor.enabled = false;

        GameObject joint1 = Helper.FindChild(redDragon, "joint1");
        Helper.CheckNull(joint1, "rideNode1");

        GameObject joint7 = Helper.FindChild(joint1, "joint7");
        Helper.CheckNull(joint7, "rideNode2");

        GameObject joint8 = Helper.FindChild(joint7, "joint8");
        Helper.CheckNull(joint8, "rideNode3");

        GameObject rideNode = Helper.FindChild(joint8, "rideNode");
        Helper.CheckNull(rideNode, "rideNode4");

        transform.parent = joint8.transform;
        transform.position = rideNode.transform.position;
        transform.rotation = rideNode.transform.rotation;

        trailFx.particleEmitter.emit = false;
        trailFx.renderer.enabled = false;
                
        _playerAnimation.State = PlayerAnimation.eState.RIDE_DRAGON;

        Global.cameraScript.whoToLookAt = redDragon.transform;
    }
    
    /// <summary>
    /// Unparents the player and turns the dragon's heading and lane centre into the player's own,
    /// re-enables the motor, restores the trail and camera, gives a 3-second blink and parks the
    /// dragon out of view again.
    /// </summary>
    public void onFall_Dragon()
    {
        DebugX.Log("----------------------[Player] onFall_Dragon()");
        transform.parent = null;

        collider.enabled = true;
        transform.rotation = redDragon.transform.rotation;

        PlayerHelper _playerHelper = redDragon.GetComponent<PlayerHelper>();
        _curPlatformPosX = _playerHelper.Get_CurPlatformPosX();

        characterMotor.enabled = true;

        trailFx.particleEmitter.emit = true;
        trailFx.renderer.enabled = true;
                
        _playerAnimation.State = PlayerAnimation.eState.RUN;

        Global.cameraScript.whoToLookAt = transform;
        StartCoroutine("Wait_Blink", 3.0f);

        redDragon.transform.position = new Vector3(0.0f, -90000.0f, 0.0f);
    }

    /// <summary>
    /// Starts a 3-second blink, with the auto-turn and protection it brings.
    /// </summary>
    public void onStart_Blink()
    {
        DebugX.Log ("----------------------[Player] onStart_Blink()");

        StartCoroutine("Wait_Blink", 3.0f);
    }
    #endregion
}
