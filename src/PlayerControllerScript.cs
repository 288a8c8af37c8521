/*
 * Drives a 2D player on every physics step. Horizontal input becomes Rigidbody2D velocity, Jump
 * launches the player when grounded, extra gravity shapes the fall, and Spine idle, run and jump
 * animations follow from Ismoving and GroundedI. Grounding comes from a short downward raycast
 * under the circle collider. Barking runs as a coroutine that stops movement, toggles SwapThorns
 * and shows a bark object on one side for 0.3 seconds. Trigger and collision callbacks handle
 * respawn, checkpoints, wind, riding moving platforms, and push sounds, with isPushing keeping
 * those sounds from stacking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

    public class PlayerControllerScript : MonoBehaviour
    {

    #region Variables
    [Header("PhysicsProperties")]
        public int facingDir;
        public float curSpeed;
    /// <summary>
    /// Upward speed set directly on a jump, replacing the current velocity.
    /// </summary>
    [Range(1,10)] public float jumpVelocity;
    /// <summary>
    /// fallV scales the extra gravity while falling, and JumpV scales it while rising with Jump
    /// released; a value of 1 adds no extra gravity.
    /// </summary>
    public float fallV =  2.5f;
    public float JumpV = 2f;
        public Transform RespawnPos;
        [HideInInspector] public Scene currentLevel;
    public bool moonJump;
    /// <summary>
    /// 1 while there is horizontal input and 0 without it; it drives the animation choice and
    /// push-sound handling.
    /// </summary>
    public int Ismoving;
    public int ISImittingMovementSound;
    
    [Header("BarkProperties")]
    public AudioClip[] bark;
    public GameObject barkLeftPos;
    public GameObject barkRightPos;
    
    [Header("Spine References")]
    public GameObject SpineAnim;
    public Spine.Unity.SkeletonAnimation skeletonAnim;
    public Spine.Unity.SkeletonAnimation sA;


    /// <summary>
    /// Name of the scene that was active at Awake.
    /// </summary>
    [HideInInspector] public string CurrentLevel;
      
      
    [Header("Audio Sources")]
    private AudioSource aS;
    public GameObject walk;

    public AudioSource JumpAS;
    public AudioClip jumpSFX;

    public AudioClip walky;

    public AudioSource PushNoise;
    public AudioClip PushSFX;

    public AudioSource HayRoll;

    private Rigidbody2D rb;
    [Header("Conditionals")]
    public bool CanMove = true;
    public bool CanJump = true;
    /// <summary>
    /// 1 allows a bark; barkS holds it at 0 until its wait ends.
    /// </summary>
    public int CanBark = 1;
    /// <summary>
    /// 1 when the ground ray hits or moon jump is on, 0 once airborne or after Jump is released.
    /// </summary>
    public int GroundedI = 1;

    /// <summary>
    /// Scales the force added while inside WindRight triggers.
    /// </summary>
    [HideInInspector] public float WindHorizontalStrength;
    [HideInInspector] public int isBarking;
    /// <summary>
    /// 1 while a push coroutine runs, so contact callbacks don't start another one.
    /// </summary>
    private int isPushing;
    [Header("Particles")]
    public GameObject JumpParticle;
    public ParticleSystem Part;
    public ParticleSystem walkParticle;
    SwapThorns swThrn;
    [Header("Raycasting Properties")]
    [Range(0.0002f, 1f)] public float detectionDownOffset = 0.1f;
    /// <summary>
    /// Length of the downward ground ray.
    /// </summary>
    public float downDistcance = 0.1f;
    private CircleCollider2D cC2D;

    #endregion
    #region Methods

    void Awake()
        {
            skeletonAnim = SpineAnim.GetComponent<Spine.Unity.SkeletonAnimation>();
            CurrentLevel = SceneManager.GetActiveScene().name;
            rb = GetComponent<Rigidbody2D>();
            aS = GetComponent<AudioSource>();
            cC2D = GetComponent<CircleCollider2D>();
            moonJump = false;
            // A missing SwapThorns leaves swThrn null, and barkS checks for that before toggling.
            try{swThrn = GetComponent<SwapThorns>();
            } catch {Debug.Log("There is no swapthorns");};
        }

private void FixedUpdate() {
    transform.localScale = transform.localScale;
    // Scale is held near 0.05: x at or below 0.04, or above 0.05, resets it to 0.05, so an x of
    // 0.045 is kept.
    if(transform.localScale.x <= 0.04f){
        transform.localScale = new Vector3(0.05f, 0.05f, 1f);
    } 
    if(transform.localScale.x > 0.05f){
        transform.localScale = new Vector3(0.05f, 0.05f, 1f);
    } 

    // Uses Ismoving and GroundedI from the previous step, so the jump animation is not replaced
    // while GroundedI is 0.
    if (Ismoving == 0 && GroundedI == 1) {
            sA.AnimationName = "Idle";
            walk.GetComponent<AudioSource>().mute = true; 
        }
        else if (Ismoving == 1 && GroundedI == 1) {
            sA.AnimationName = "Run_A_3/8/19";
        }
        if (Ismoving == 0) {
            PushNoise.mute = true;
            if(HayRoll != null){
                HayRoll.mute = true;    
            }
        }

        // Each facing hides the bark object on the other side; barkS shows the one that matches
        // facingDir.
        if (facingDir == 0)
        {
            barkRightPos.SetActive(false);
            sA.skeleton.flipX = true;
        }
        if (facingDir == 1)
        {
            barkLeftPos.SetActive(false);
            sA.skeleton.flipX = false;
        }

            // The collider offset changes with the flip state set just above.
            if (sA.skeleton.flipX)
        {
           gameObject.GetComponent<CircleCollider2D>().offset = new Vector2(-7f, 5.92f);
        }
         if (!sA.skeleton.flipX)
        {
            gameObject.GetComponent<CircleCollider2D>().offset = new Vector2(-0.54f, 5.92f);
        }


            // While held, R reloads the current level and B loads the Ending scene.
            if (Input.GetKey(KeyCode.R)){
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }

             if (Input.GetKey(KeyCode.B)){
                SceneManager.LoadScene("Ending");
            }


            // barkS sets CanBark to 0 before its first yield, so holding Fire1 starts only one
            // bark at a time.
            if (CanBark == 1){
            if (Input.GetButton("Fire1")) {
                StartCoroutine(barkS());
            }
            }
            
            if (CanMove)
            {
                // A Lerp from 0 with t 0.8 gives 80 percent of input times curSpeed: full right
                // input with curSpeed 5 sets x to 4 and keeps y.
                rb.velocity = new Vector2(Mathf.Lerp(0f, Input.GetAxis("Horizontal") * curSpeed, 0.8f), rb.velocity.y);
                if (Input.GetAxis("Horizontal") == 0f)
                {
                    walk.GetComponent<AudioSource>().mute = true;
                    Ismoving = 0;

            }
                if (Input.GetAxis("Horizontal") > 0f)
                {
                    facingDir = 1;
                    Ismoving = 1;
                }
                if (Input.GetAxis("Horizontal") < 0f)
                {
                    facingDir = 0;
                    Ismoving = 1;
                }
            }

            
            // Releasing Jump clears grounding, but the raycast below can set it back in the same
            // step.
            if(Input.GetButtonUp("Jump")) {
                GroundedI = 0;
            }

            // Moon jump forces the grounded flag every step, which allows jumps in mid-air;
            // releasing M toggles it.
            if(moonJump){
                GroundedI = 1;
            }

             if(Input.GetKeyUp(KeyCode.M)){
                moonJump = !moonJump;
            }

            if (CanJump) {
            // A held Jump counts too, so keeping it down jumps again as soon as the player is
            // grounded.
            if ((Input.GetButtonDown("Jump") || (Input.GetButton("Jump"))) && GroundedI == 1)
            {
                //jumpParticle
                if(!sA.skeleton.flipX) {
                    // The jump particle spawns 0.6 below the player, and 0.4 to the right when the
                    // skeleton is flipped.
                    Instantiate(JumpParticle, new Vector3(transform.position.x,
                    transform.position.y - 0.6f,
                    transform.position.z), Quaternion.identity);
                } 

                if(sA.skeleton.flipX){
                    Instantiate(JumpParticle, new Vector3(transform.position.x + 0.4f,
                    transform.position.y - 0.6f,
                    transform.position.z), Quaternion.identity);
                }

                GroundedI = 0;
               
                sA.AnimationName = "Jump";
                sA.AnimationName = "Jump";
                GroundedI = 0;
                GroundedI = 0;
                GroundedI = 0;
                StartCoroutine(JumpSoundTime());
                // Replacing the whole velocity zeroes x for this step; the movement line sets it
                // again on the next step.
                rb.velocity = Vector2.up * jumpVelocity;

                
            }
            }
            
            // Unmutes the walk sound when grounded and moving right at 0.5 or faster, or moving
            // left at 0.5 or faster whether grounded or not; the GroundedI check below mutes it
            // again while airborne.
            if ((GroundedI == 1 && rb.velocity.x >= 0.5f) || rb.velocity.x <= -0.5f)
                {
                    walk.GetComponent<AudioSource>().mute = false;
                }
                else { walk.GetComponent<AudioSource>().mute = true;}

            // For Better JUmping have it fall faster then Famicon Mario Style
            if(rb.velocity.y < 0) {
                // Time.deltaTime here equals the fixed step. With fallV 2.5, each step adds 1.5
                // times gravity on top of the body's own.
                rb.velocity += Vector2.up * Physics2D.gravity.y * (fallV - 1) * Time.deltaTime;
            } else  if (rb.velocity.y > 0 && !Input.GetButton("Jump")) {
                // Releasing Jump while rising adds (JumpV - 1) gravity, which shortens the jump;
                // JumpV 2 adds one extra gravity.
                rb.velocity += Vector2.up * Physics2D.gravity.y * (JumpV - 1) * Time.deltaTime; 
            }
            #region Grounded
            if(GroundedI == 0) {
                    walk.GetComponent<AudioSource>().mute = true;
                    if(walkParticle != null){
                    walkParticle.loop = false;
                    walkParticle.Stop(); 
                    }
                }
                // The ray starts below rb.position by scale times (radius + offset): scale 0.05,
                // radius 2 and offset 0.1 give 0.105 units down.
                Vector2 position = rb.position + Vector2.down * (transform.localScale.x * (cC2D.radius + detectionDownOffset));
                RaycastHit2D hit = Physics2D.Raycast(position, Vector2.down, downDistcance);
            
                if (hit){
                    if(walkParticle != null){
                    walkParticle.loop = false; 
                    }                   
                    GroundedI = 1;                  
                }
                // The ray result overrides every earlier GroundedI assignment in this step.
                if (!hit) {
                    GroundedI = 0;
                } else  
                        { 
                            if(walkParticle != null){
                    walkParticle.loop = false; 
                    } }
            
            #endregion

            #region Particles
            // The walk particle plays while rising faster than 0.1 and loops until a grounded or
            // airborne branch clears loop.
            if (rb.velocity.y > 0.1f)
                    {
                      if(walkParticle != null){
                    walkParticle.Play();
                    walkParticle.loop = true;

                    }
                    }
                
            #endregion
    }


        public IEnumerator barkS() {
        
        // The bark sound comes from this object's own AudioSource, which also plays the thorn hit
        // sound.
        CanBark = 0;
        // Movement stays off for the bark, so the move line does not undo the stop below.
        CanMove = false;
        if (swThrn != null)
        {
            // Each bark flips the thorn layout once; SwapThorns applies the change on its next
            // physics step.
            swThrn.SwapThorn = !swThrn.SwapThorn;
        }
        print("BarkBark");
        rb.velocity = new Vector2(0, rb.velocity.y);
        isBarking = 1;
        // Random.Range with int bounds leaves out the maximum, so only bark[0] or bark[1] plays
        // and bark needs at least two clips.
        int RandomBark = Random.Range(0,2);
        aS.PlayOneShot(bark[RandomBark]);
        
        if (facingDir == 0)
            {
                barkLeftPos.SetActive(true);
        }
        if (facingDir == 1)
            {
                barkRightPos.SetActive(true);
            }
        // After 0.3 seconds both bark objects are hidden and barking and movement are enabled
        // again.
        yield return new WaitForSeconds(.3f);
        barkRightPos.SetActive(false);
        barkLeftPos.SetActive(false);
        barkRightPos.SetActive(false);
        barkLeftPos.SetActive(false);
        barkRightPos.SetActive(false);
        barkLeftPos.SetActive(false);
        CanBark = 1;
        isBarking = 0;
        CanMove = true;
        }

        /// <summary>
        /// Unmutes and plays the jump source, then mutes it again after jumpSFX's length.
        /// </summary>
        private IEnumerator JumpSoundTime(){
            JumpAS.mute = false;
            JumpAS.Play();
                yield return new WaitForSeconds(jumpSFX.length);
                JumpAS.mute = true;
        }

        private IEnumerator BarkTimer(){
            print("In Ienumerator");
            yield return new WaitForSeconds(1);
        }

        /// <summary>
        /// Keeps isPushing at 1, with the push sound unmuted, for the length of PushSFX so contact
        /// callbacks don't restart it.
        /// </summary>
        public IEnumerator PushTimer(){
            print("Herewearenow");
                isPushing = 1;
                PushNoise.mute = false;
                yield return new WaitForSeconds(PushSFX.length);
                PushNoise.mute = true;
                isPushing = 0;
    }

/// <summary>
/// Unlike PushTimer, this never mutes HayRoll back; OnCollisionExit2D or FixedUpdate does that.
/// </summary>
public IEnumerator PushRollTimer() {
                // Timed by PushSFX's length as well.
                isPushing = 1;
                HayRoll.mute = false;
                yield return new WaitForSeconds(PushSFX.length);
                isPushing = 0;
    }
        
    void OnTriggerEnter2D(Collider2D other) {
            if(other.gameObject.tag == "Thorns") {
                gameObject.GetComponent<AudioSource>().Play();
            // Thorns send the player to the latest RespawnPos, which a CheckPoint trigger replaces
            // with its own transform.
            gameObject.transform.position = RespawnPos.position;
            Part.Play();
            }
            if (other.gameObject.tag == "CheckPoint"){
              RespawnPos = other.gameObject.transform;
            }
            if (other.gameObject.tag == "Menu"){
            SceneManager.LoadScene("MainMenu");
            }
        }

        void OnTriggerStay2D(Collider2D other) {
            if(other.gameObject.tag == "Wind") {
                // OnTriggerStay2D runs every physics step, so Wind adds 1 to upward speed for each
                // step inside it.
                rb.velocity += Vector2.up * 1f;
            }
        if (other.gameObject.tag == "WindRight") {
                // The force is scaled by Time.deltaTime and points along the player's right axis.
                rb.AddForce(transform.right * WindHorizontalStrength * Time.deltaTime);
            }
    }

    void OnCollisionEnter2D(Collision2D other) {
            if(other.gameObject.tag == "MovingPlatform") {
            // The player is parented to the platform, and carried with it, only with no horizontal
            // input; OnCollisionExit2D removes the parent.
            if (Input.GetAxis("Horizontal") == 0f)
                {
                    sA.AnimationName = "Idle";
                    transform.parent = other.gameObject.transform;
                 }
            if (Input.GetAxis("Horizontal") != 0f)
                {
                    sA.AnimationName = "Run_A_3/8/19";
                 }
            
        }
    // A push coroutine starts only when none is running.
    if(other.gameObject.tag == "HayRoll" && isPushing == 0) {
            StartCoroutine(PushRollTimer());
        }

    if(other.gameObject.tag == "box" && isPushing == 0) {
            StartCoroutine(PushTimer());
        }
    }

     void OnCollisionStay2D(Collision2D other) {
            if(other.gameObject.tag == "MovingPlatform") {
            if (Input.GetAxis("Horizontal") == 0f)
                {
                    sA.AnimationName = "Idle";
                    transform.parent = other.gameObject.transform;
                 }
            if (Input.GetAxis("Horizontal") != 0f)
                {
                    sA.AnimationName = "Run_A_3/8/19";
                 }
            
        }
     if(other.gameObject.tag == "box" && isPushing == 0) {
            StartCoroutine(PushTimer());
        }
     // Unlike the box, a hay roll restarts its sound on continued contact only while moving.
     if(other.gameObject.tag == "HayRoll" && Ismoving == 1 && isPushing == 0) {
            StartCoroutine(PushRollTimer());
        }
    }

    void OnCollisionExit2D(Collision2D other) {
            if(other.gameObject.tag == "MovingPlatform") {
            transform.parent = null;
            print("Exit plat");
        }
        // Leaving a box or hay roll while moving resets isPushing and mutes its sound; leaving
        // while still leaves this to FixedUpdate and the coroutines.
        if(other.gameObject.tag == "box" && Ismoving == 1) {
            isPushing = 0;
            PushNoise.mute = true;
        }
        if(other.gameObject.tag == "HayRoll" && Ismoving == 1) {
            isPushing = 0;
            HayRoll.mute = true;
        }
    }

        /// <summary>
        /// Also sets timeScale back to 1, which undoes a pause set through timeScale.
        /// </summary>
        public void ReloadScene()
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            Time.timeScale = 1f;
        }

        public void Exit()
        {
            Application.Quit();
        }
    #endregion
}
