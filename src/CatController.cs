/*
 * Drives the player cat. Update reads the jump button each frame and charges a jump meter.
 * FixedUpdate runs the ground check, then moves and turns the cat from axis input, or pins it to a
 * slide's follow object while movement is off. Collisions and triggers set grounding, launch
 * trampoline jumps, award objectives through CollectPoints, parent the cat to rides and show the
 * ATM or carpet buttons, whose handlers call back into this class. The canMove flag is the shared
 * gate: slides, ATM use, carpet scratching, meow and high five all clear it.
 */
using UnityEngine;
using CatSimulator;
using UnityStandardAssets.CrossPlatformInput;

public class CatController : CatBase
{
    /// <summary>
    /// Stages of jump input: Reset on the press, Jump on each held frame, JumpFinished on release.
    /// </summary>
    public enum JumpStatus
    {
        Reset,
        Jump,
        JumpFinished
    }

    private Outfit m_Outfit;
    /// <summary>
    /// Only looked up in multiplayer; it stays null in single player.
    /// </summary>
    private CatRPC m_CatRPC;


    [Header("Cat Mesh")]
    [SerializeField] private Material m_CatMaterial;
    [SerializeField] private SkinnedMeshRenderer m_MeshRenderer;

    [Header("Animator parameters")]
    [SerializeField] private float m_AnimMoveSpeed;
    [SerializeField] private float m_AnimMoveMaxSpeed;

    [Header("Audio parameters")]
    [SerializeField] private AudioClip[] m_MeowClips;
    [SerializeField] private AudioClip m_HighFiveClip;

    private AudioSource m_AudioSource;

    /// <summary>
    /// Gates jump input and axis movement; while false, FixedUpdate only tracks a slide if one is
    /// active.
    /// </summary>
    [HideInInspector] public bool canMove;

    /// <summary>
    /// A pending jump request, set by jump input or a trampoline hit and cleared at the end of each
    /// UpdateInput, so it lasts one physics step.
    /// </summary>
    private bool m_IsJump;
    /// <summary>
    /// True between entering a pool slide's entry trigger and reaching its exit trigger.
    /// </summary>
    private bool m_IsSlideIntoPool;
    private SlideObject m_SlideObject;
    /// <summary>
    /// The ATM or carpet trigger the cat is standing in, remembered for WithdrawCashFromAtm and
    /// ScratchCarpet.
    /// </summary>
    private CollectPoints m_CurrentTrigger;

    protected override void Awake()
    {
        base.Awake();

        m_Outfit = GetComponent<Outfit>();
        m_AudioSource = GetComponent<AudioSource>();

        // Because CatRPC is fetched only here, Start and InputScreen check the game mode before
        // using it.
        if (GameManager.Instance.GameMode == CatSimulator.GameMode.Multiplayer)
        {
            m_CatRPC = GetComponent<CatRPC>();
        }
    }

    private void Start()
    {
        // Keeps a copy of the configured ground check distance; forward speed starts at its base
        // value and falls back to it whenever the cat is not running straight ahead.
        m_OrigGroundCheckDistance = m_GroundCheckDistance;
        m_CurrentForwardSpeed = m_ForwardSpeed;
        canMove = true;
        // SetOutfit reads the saved selections from PlayerManager, so player data has to be loaded
        // before this Start runs.
        m_Outfit.SetOutfit();

        // Every client, this one too, shows this cat's material.
        if (GameManager.Instance.GameMode == CatSimulator.GameMode.Multiplayer)
            m_CatRPC.SetCatMaterial();
    }

    // Button presses and releases last one rendered frame, so the jump is read every frame; the
    // physics step may not run on that frame.
    private void Update()
    {
        if (canMove)
            CheckJump();
    }

    private void FixedUpdate()
    {
        // Runs before input so the grounded flag used by the movement branch reflects this step.
        GroundCheck();

        if (canMove)
            UpdateInput();
        else if (m_IsSlideIntoPool && m_SlideObject != null && m_SlideObject.FollowObject != null)
        {
            // While sliding, the cat is snapped to the animated follow object each physics step
            // instead of being moved by input.
            transform.position = m_SlideObject.FollowObject.position;
            transform.rotation = m_SlideObject.FollowObject.rotation;
        }
    }

    private void UpdateInput()
    {
        float verticalInput = 0.0f;
        float horizontalInput = 0.0f;

        if (GameManager.Instance.ControlType == ControlType.Keyboard)
        {
            verticalInput = Input.GetAxis("Vertical");
            horizontalInput = Input.GetAxis("Horizontal");
        }
        else
        {
            verticalInput = CrossPlatformInputManager.GetAxis("Vertical");
            horizontalInput = CrossPlatformInputManager.GetAxis("Horizontal");
        }

        // Turning on the spot still plays a slow walk: horizontal 1 with vertical 0 gives
        // MoveForward 0.25. Otherwise the blend is the absolute vertical input, so moving
        // backwards animates like walking forward.
        if(Mathf.Abs(horizontalInput) > 0.0f && verticalInput == 0.0f)
            m_CatAnimator.MoveForward = 0.25f;       
        else
            m_CatAnimator.MoveForward = Mathf.Abs(verticalInput);
       
        // Acceleration needs nearly full forward input with little turning: vertical 0.95 with
        // horizontal 0.5 accelerates, while horizontal 0.8 snaps speed back to m_ForwardSpeed and
        // the animation multiplier back to 1.
        if (verticalInput > 0.9f && Mathf.Abs(horizontalInput) < 0.75f)
        {
            // Speed can pass m_MaxForwardSpeed by one increment; the next step's else branch then
            // clamps it to the maximum.
            if (m_CurrentForwardSpeed < m_MaxForwardSpeed)
                m_CurrentForwardSpeed += m_AccelerationSpeed * Time.deltaTime;
            else
                m_CurrentForwardSpeed = m_MaxForwardSpeed;

            if (m_CatAnimator.MoveSpeedMultiplier < m_AnimMoveMaxSpeed)
                m_CatAnimator.MoveSpeedMultiplier += m_AnimMoveSpeed * Time.deltaTime;
            else
                m_CatAnimator.MoveSpeedMultiplier = m_AnimMoveMaxSpeed;
        }
        else
        {
            m_CurrentForwardSpeed = m_ForwardSpeed;
            m_CatAnimator.MoveSpeedMultiplier = 1.0f;
        }

        // Distance is per physics step and not scaled by time: input 0.5 at speed 0.1 moves 0.05
        // units per step, and negative input moves backwards.
        transform.position += transform.forward * verticalInput * m_CurrentForwardSpeed;
        
        // The grounded handler consumes the jump request; when airborne, the request is dropped by
        // the reset below.
        if (m_IsGrounded)
            HandleGroundedMovement(m_IsJump);
        else
            HandleAirborneMovement();
        
        // Turns around the cat's local up axis at up to m_HorizontalSpeed degrees per second at
        // full input.
        transform.Rotate(Vector3.up * horizontalInput * m_HorizontalSpeed * Time.deltaTime);

        // Clears the request so a press yields one jump, unless a full charge keeps setting it
        // again on each held frame.
        m_IsJump = false;

    }

    /// <summary>
    /// Order matters: Reset on press, then charge while held in the same frame, then release.
    /// Release is checked even when airborne so the meter always clears.
    /// </summary>
    private void CheckJump()
    {
        // Both branches match except for the input source, so any change to one must be mirrored
        // in the other.
        if (GameManager.Instance.ControlType == ControlType.Keyboard)
        {
            // Jump button is activated for the first time
            if (Input.GetButtonDown("Jump") && m_IsGrounded)
            {
                Jump(JumpStatus.Reset);
            }

            // Jump button is activated
            if (Input.GetButton("Jump") && m_IsGrounded)
            {
                Jump(JumpStatus.Jump);

            }

            // Called once the jump button is released
            if (Input.GetButtonUp("Jump"))
            {
                Jump(JumpStatus.JumpFinished);
            }
        }
        else
        {
            // Jump button is activated for the first time
            if (CrossPlatformInputManager.GetButtonDown("Jump") && m_IsGrounded)
            {
                Jump(JumpStatus.Reset);
            }

            // Jump button is activated
            if (CrossPlatformInputManager.GetButton("Jump") && m_IsGrounded)
            {
                Jump(JumpStatus.Jump);
            }

            // Called once the jump button is released
            if (CrossPlatformInputManager.GetButtonUp("Jump"))
            {
                Jump(JumpStatus.JumpFinished);
            }
        }
    }
    
    private void Jump(JumpStatus jumpStatus)
    {
        switch (jumpStatus)
        {
            case JumpStatus.Reset:
                // Reset zeroes both the charge and the on-screen meter.
                m_CurrentJumpSpeed = 0.0f;
                UIManager.Instance.inputScreen.jumpSlider.value = 0.0f;
                break;

            case JumpStatus.Jump:
                // At full charge this fires every held frame, so m_IsJump keeps being set until the
                // cat leaves the ground.
                if (m_CurrentJumpSpeed >= 1.0f)
                {
                    m_CurrentJumpSpeed = 1.0f;
                    m_IsJump = true;
                    m_CatAnimator.Jump = true;
                    UIManager.Instance.inputScreen.jumpSlider.value = 0.0f;
                }
                else
                {
                    // Charge grows by m_JumpMultiplier per second: with 2, holding for half a
                    // second reaches 1, and the jump then fires without a release.
                    m_CurrentJumpSpeed += m_JumpMultiplier * Time.deltaTime;
                    UIManager.Instance.inputScreen.jumpSlider.value = m_CurrentJumpSpeed;
                }
                break;

            case JumpStatus.JumpFinished:
                // The !m_IsJump check stops a release from firing a second jump after an automatic
                // full-charge jump that the physics step has not yet taken.
                if (m_IsGrounded && !m_IsJump)
                {
                    m_IsJump = true;
                    // A quick tap still gives a half-strength jump: a charge of 0.2 is raised to
                    // 0.5.
                    if (m_CurrentJumpSpeed < 0.5f)
                        m_CurrentJumpSpeed = 0.5f;
                    m_CatAnimator.Jump = true;
                }
                // The meter is cleared on every release, grounded or not.
                UIManager.Instance.inputScreen.jumpSlider.value = 0.0f;
                break;
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Dispatches on the tag of the object hit; any other tag is ignored.
        switch (collision.transform.tag)
        {
            // Hitting Ground or any untagged collider counts as landing and ends the jump
            // animation.
            case "Ground":
            case "Untagged":
                m_IsGrounded = true;
                m_CatAnimator.Jump = false;
                break;

            case "Chips":
                // Frees a Chips object's rigidbody so the impact can knock it over; such objects
                // need a Rigidbody component.
                collision.transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                break;

            case "Trigger":
                // Trigger-tagged objects must carry a CollectPoints component.
                CollectPoints cp = collision.transform.GetComponent<CollectPoints>();
                switch (cp.Type)
                {
                    // Landing on a trampoline queues a full-strength jump for the next physics
                    // step without playing the jump animation.
                    case ObjectiveType.JumpOnTrampoline:
                        m_CurrentJumpSpeed = 1;
                        m_IsJump = true;
                        m_CatAnimator.Jump = false;
                        break;
                }
            break;
        }
    }

    private void OnTriggerEnter(Collider collider)
    {
        switch (collider.tag)
        {
            // Catching a mouse removes it. Single player counts it toward the objective, while
            // multiplayer adds 50 to the level's coin total instead.
            case "Mouse":
                collider.GetComponent<Mouse>().DestroyMouse();
                if (GameManager.Instance.GameMode == GameMode.SinglePlayer)
                {
                    PlayerManager.Instance.CheckObjective(ObjectiveType.CatchMice);
                }
                else
                {
                    PlayerManager.Instance.currentLevelCoins += 50.0f;

                    UIManager.Instance.UpdateCurrentLevelCoin();
                }
                break;

            case "Trigger":
                CollectPoints cp = collider.GetComponent<CollectPoints>();
                switch (cp.Type)
                {
                    // A pool slide uses two SlideObject triggers: the entry hands the cat to the
                    // follow object's animation, and the exit gives control back.
                    case ObjectiveType.SlideIntoPool:
                        m_SlideObject = cp.transform.GetComponent<SlideObject>();
                        if (m_SlideObject.IsExit) // Exiting from pool
                        {
                            // The exit acts only after an entry, so touching the exit trigger
                            // alone does nothing.
                            if (m_IsSlideIntoPool)
                            {
                                m_IsSlideIntoPool = false;
                                canMove = true;
                                m_SlideObject.FollowObject.gameObject.SetActive(false);

                                // Keeps only the yaw so the cat lands upright after following the
                                // slide's tilted path.
                                transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);

                                // Clearing canGetPoints makes each trigger count toward its
                                // objective once.
                                if (cp.canGetPoints)
                                {
                                    PlayerManager.Instance.CheckObjective(cp.Type);
                                    cp.canGetPoints = false;
                                }

                                m_SlideObject.StopLoopAudio();
                                m_SlideObject = null;
                            }

                        }
                        else // Entering into pool
                        {
                            m_IsSlideIntoPool = true;
                            // Input is disabled and speed and animation are reset, so after the
                            // slide the cat starts again from base speed.
                            canMove = false;
                            m_CatAnimator.MoveForward = 0.0f;
                            m_IsJump = false;

                            m_CurrentForwardSpeed = m_ForwardSpeed;
                            m_CatAnimator.MoveSpeedMultiplier = 1.0f;

                            // Rebind resets the follow object's animator to its default state
                            // before it is shown, so each slide plays from the start.
                            m_SlideObject.FollowObject.GetComponent<Animator>().Rebind();
                            m_SlideObject.FollowObject.gameObject.SetActive(true);

                            m_SlideObject.PlayLoopAudio();
                        }
                        break;

                    // These objectives are awarded on first entry, while their sound plays on
                    // every entry.
                    case ObjectiveType.JumpOnTrampoline:
                    case ObjectiveType.DisturbPeople:
                        if (cp.canGetPoints)
                        {
                            PlayerManager.Instance.CheckObjective(cp.Type);
                            cp.canGetPoints = false;
                        }
                        cp.PlayOneShotAudio();
                        break;

                    case ObjectiveType.RotatingSwing:
                    case ObjectiveType.RideOnCarousel:

                        if (cp.canGetPoints)
                        {
                            PlayerManager.Instance.CheckObjective(cp.Type);
                            cp.canGetPoints = false;
                        }

                        // Parenting to the ride carries the cat with it and keeps its world scale, so
                        // the scale reset comes first and the ride's scale does not distort the cat.
                        transform.localScale = Vector3.one;
                        transform.parent = collider.transform;
                        break;

                    // Scratching a balloon breaks it, so the object needs a MeshBreaker component.
                    case ObjectiveType.ScratchBalloon:
                        if (cp.canGetPoints)
                        {
                            PlayerManager.Instance.CheckObjective(cp.Type);
                            cp.canGetPoints = false;
                        }

                        cp.PlayOneShotAudio();
                        cp.transform.GetComponent<MeshBreaker>().BreakMesh();
                        break;

                    case ObjectiveType.WithdrawCash:
                        // The ATM button is shown only while its points are still available.
                        m_CurrentTrigger = cp;
                        if(m_CurrentTrigger.canGetPoints)
                            UIManager.Instance.inputScreen.withdrawCashButtonGameObject.SetActive(true);
                        break;

                    case ObjectiveType.ScratchCarpet:
                        // The carpet button shows on every entry, even after the points were
                        // taken; ScratchCarpet checks canGetPoints itself.
                        m_CurrentTrigger = cp;
                        UIManager.Instance.inputScreen.scratchCarpetButtonGameObject.SetActive(true);
                        break;

                    // No action here; PushObject scores these objective types when the object hits
                    // the ground.
                    case ObjectiveType.DestroyVases:
                        break;

                    case ObjectiveType.DestroyPlants:
                        break;

                    case ObjectiveType.DestroyTV:
                        break;
                }
                break;
        }
    }

    private void OnTriggerExit(Collider collider)
    {
        switch (collider.tag)
        {
            case "Trigger":
                CollectPoints cp = collider.GetComponent<CollectPoints>();
                switch (cp.Type)
                {
                    case ObjectiveType.JumpOnTrampoline:
                        break;

                    // Leaving a ride unparents the cat, removes pitch and roll, and restores unit
                    // scale.
                    case ObjectiveType.RotatingSwing:
                    case ObjectiveType.RideOnCarousel:
                        transform.parent = null;
                        transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
                        transform.localScale = Vector3.one;
                        break;

                    case ObjectiveType.WithdrawCash:
                        // After a withdrawal m_CurrentTrigger is already null, and the button is
                        // hidden only if it went unused.
                        if (m_CurrentTrigger != null)
                        { 
                            UIManager.Instance.inputScreen.withdrawCashButtonGameObject.SetActive(false);
                            m_CurrentTrigger = null;
                        }
                        break;

                    case ObjectiveType.ScratchCarpet:
                        // Leaving the carpet hides its button and re-enables movement.
                        UIManager.Instance.inputScreen.scratchCarpetButtonGameObject.SetActive(false);
                        canMove = true;
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Called by the ATM button. It uses the remembered trigger once and then forgets it, so a
    /// second call does nothing.
    /// </summary>
    public void WithdrawCashFromAtm()
    {
        if (m_CurrentTrigger != null)
        {
            m_CurrentTrigger.canGetPoints = false;
            m_CatAnimator.WithdrawCash();
            canMove = false;
            PlayerManager.Instance.CheckObjective(ObjectiveType.WithdrawCash);
            m_CurrentTrigger.PlayOneShotAudio();
            m_CurrentTrigger = null;
        }
    }

    /// <summary>
    /// Starts the carpet loop sound and locks movement for three seconds through
    /// WaitAndStopScratchCarpet. It needs m_CurrentTrigger to be set by entering the carpet
    /// trigger, and the objective counts only while the trigger's canGetPoints is set.
    /// </summary>
    public void ScratchCarpet()
    {
        m_CatAnimator.ScratchCarpet = true;
        canMove = false;
        m_CurrentTrigger.PlayLoopAudio();
        StartCoroutine(WaitAndStopScratchCarpet(3.0f));
        if (m_CurrentTrigger != null && m_CurrentTrigger.canGetPoints)
        {
            PlayerManager.Instance.CheckObjective(ObjectiveType.ScratchCarpet);
            m_CurrentTrigger.canGetPoints = false;
        }
    }

    /// <summary>
    /// Undoes ScratchCarpet after the wait, stopping the loop through whichever trigger
    /// m_CurrentTrigger holds at that moment.
    /// </summary>
    System.Collections.IEnumerator WaitAndStopScratchCarpet(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        canMove = true;
        m_CatAnimator.ScratchCarpet = false;
        m_CurrentTrigger.StopLoopAudio();
    }
    
    /// <summary>
    /// Reached on each client through CatRPC's material RPC.
    /// </summary>
    public void SetMaterial()
    {        
        m_MeshRenderer.material = m_CatMaterial;
    }

    /// <summary>
    /// Ignored while the cat's audio source is still playing, so repeated presses don't stack. With
    /// integer arguments, Random.Range excludes the upper bound, so the index runs from 0 to
    /// Length-1.
    /// </summary>
    public void PlayMeowAnimation()
    {
        if (!m_AudioSource.isPlaying)
        {
            m_CatAnimator.Meow();
            canMove = false;
            int index = Random.Range(0, m_MeowClips.Length);
            m_AudioSource.PlayOneShot(m_MeowClips[index]);
        }
    }

    /// <summary>
    /// Shares the audio-source guard with meow, so a meow in progress blocks a high five and vice
    /// versa.
    /// </summary>
    public void PlayHighFiveAnimation()
    {
        if (!m_AudioSource.isPlaying)
        {
            m_CatAnimator.HighFive();
            canMove = false;
            m_AudioSource.PlayOneShot(m_HighFiveClip);
        }
    }

    public CatRPC CatRPC { get { return m_CatRPC; } }
    /// <summary>
    /// Current forward movement speed, not the animation speed.
    /// </summary>
    public float Speed { get { return m_CurrentForwardSpeed; } }
}
