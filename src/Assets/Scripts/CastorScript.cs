using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Player-controlled castor; playerNum picks which InputManager controls drive it.
/// </summary>
public class CastorScript : MonoBehaviour {

	// Variables
	private Rigidbody2D castorBody;
	public bool isGrounded;
	private bool isOnLadder;
	public float castorSpeed = 7f;
	private float jumpPower = 14f;
	private bool jumped;
	public int playerNum;

	public Transform groundCheckPosition;
	public LayerMask groundLayer;
	public LayerMask ladderLayer;
	public LayerMask castorLayer;

	private bool actionButtonPressed;
	private bool canMove;
	/// <summary>
	/// Both start white; Start sets alpha to 0 and 1 so the blink toggles transparency without
	/// tinting.
	/// </summary>
	private Color invisible = Color.white;
	private Color visible = Color.white;
	private SpriteRenderer castor_Renderer;
	private Animator castorAnim;
	 private Vector2 visionSide;
     public Transform Respawn;
     public bool materialPicked = false;

	// Awake is called when the script instance is being loaded.
	void Awake () {
		// Initialising the variables
		castorBody = GetComponent<Rigidbody2D> ();
		castor_Renderer = GetComponent<SpriteRenderer> ();
		castorAnim = GetComponent<Animator> ();
	}

	// Use this for initialization
	void Start () {
		canMove = true;
		invisible.a = 0f;
		visible.a = 1f;

	    materialPicked = false;
	}

	// Update is called once per frame
	void Update () {
		// Constant checking for grounded
		CheckIfGrounded ();
		// Ground is checked first so the jump uses this frame's result.
		CastorJump ();
        ThrowMaterial();
        // Checking if player pressed or not the actionButton

        if (InputManager.ActionButtonDown(playerNum)) {
			actionButtonPressed = true;
		} else if (InputManager.ActionButtonUp (playerNum)) {
			actionButtonPressed = false;
		}
	}
		
	/// <summary>
	/// Adds twice gravity on top of the Rigidbody's own while airborne (Time.deltaTime is the fixed
	/// step here): with gravity -9.81 that is -19.62 more per second.
	/// </summary>
	void FixedUpdate () {
		// Constant moving of the castor
		CastorMove ();

		// Constanst fast falling
		if(!isGrounded)
			gameObject.GetComponent<Rigidbody2D>().velocity += Vector2.up * Physics2D.gravity.y * 2f * Time.deltaTime;
	}

	void CastorMove(){
		// Constant updating of animator parameters
		castorAnim.SetInteger ("XSpeed", (int)Mathf.Abs(castorBody.velocity.x));
		// Casts truncate toward zero, so speeds under 1 in either direction read as 0.
		castorAnim.SetInteger ("YSpeed", (int)castorBody.velocity.y);

		if(canMove){
			if(InputManager.MainHorizontal(playerNum) > 0f || InputManager.MainHorizontal(playerNum) < 0f){
				
				// Applying the force to the castor on X axis
				castorBody.velocity = new Vector2(InputManager.MainHorizontal(playerNum) * castorSpeed, castorBody.velocity.y);

				// Flipping the castor x axis to the player direction
				if (castorBody.velocity.x < -0.5f) {
                    // The 0.5 dead zone keeps the facing on tiny speeds; the Y rotation also flips
                    // children such as groundCheckPosition. visionSide stays zero until the first
                    // such turn.
                    visionSide = Vector2.left;
					transform.eulerAngles = new Vector3 (0, 180, 0);
				} else if (castorBody.velocity.x > 0.5f) {
                    visionSide = Vector2.right;
					transform.eulerAngles = new Vector3 (0, 0, 0);
				}
			} else {
				// While canMove is false this is skipped and horizontal velocity is left to
				// physics.
				castorBody.velocity = new Vector2 (0, castorBody.velocity.y);
			}
		}
	}

	void CastorJump(){
		if (isGrounded && InputManager.JumpButton(playerNum)) {

			// Updating the animator parameters
			castorAnim.SetBool ("Jumped", true);
			jumped = true;

			// Replaces any vertical velocity, so a jump is always 14 upward whatever the falling
			// speed.
			castorBody.velocity = new Vector2 (castorBody.velocity.x, jumpPower);
		}
	}

    void ThrowMaterial() {
        if(materialPicked && InputManager.BackButton(playerNum))
        {
            materialPicked = false;
            castorAnim.SetBool("PickWood", false);
            SingletonScript.GetInstance().SetTirarObjeto(true);
        }
    }

	/// <summary>
	/// Ground, ladders and other castors all count; the ray runs 1.2 units down from
	/// groundCheckPosition.
	/// </summary>
	void CheckIfGrounded(){

		
		// Checking if the castor is on the ground
		isGrounded = Physics2D.Raycast(groundCheckPosition.position, Vector2.down, 1.2f, groundLayer | ladderLayer | castorLayer);

		if (isGrounded) {
			if (jumped)
				jumped = false;
		}
    } 
 
	void OnTriggerStay2D(Collider2D target){
		// Se fija si lo que colisiona con el collider2D de trigger es un WoodGrab

		if(target.CompareTag(MyTags.WOOD_GRAB) && actionButtonPressed)
		{
			materialPicked = true;
			castorAnim.SetBool("PickWood", true);
			// Destroys the parent, so the grab trigger must sit on a child of the pickup.
			Destroy(target.gameObject.transform.parent.gameObject);
		}
        else if (target.CompareTag(MyTags.MATERIAL_ROCA) && actionButtonPressed)
        {
           
            materialPicked = true;
            castorAnim.SetBool("PickWood", true);
            Destroy(target.gameObject.transform.parent.gameObject);
            
        }
		else if (target.CompareTag(MyTags.MESA_TRABAJO) && actionButtonPressed) {
			switch (playerNum){
				case 1:
					if (SingletonScript.GetInstance ().GetEstaCargando () && materialPicked) {
						materialPicked = false;

						// The crafting animation starts only when no player holds the table (0).
						if (SingletonScript.GetInstance().GetActivePlayerUsingTable() == 0)
						{
							castorAnim.SetBool("Crafting", true);
						}
						
					}
					break;
				case 2:
					if (SingletonScript.GetInstance ().GetEstaCargandoP2 () && materialPicked) {
						materialPicked = false;
						if (SingletonScript.GetInstance().GetActivePlayerUsingTable() == 0)
						{
							castorAnim.SetBool("Crafting", true);
						}
					}
					break;
			}
		}
	}

	public void CastorAttacked()
	{
		canMove = false;
		// Movement is locked for 2 s; the blink lasts 8 × 0.2 s = 1.6 s, so the castor is visible
		// again before it can move.
		StartCoroutine(CastorBlink());
		StartCoroutine(CastorRecover());
	}

	IEnumerator CastorRecover()
	{
		yield return new WaitForSeconds(2);
		canMove = true;
	}

	IEnumerator CastorBlink()
	{
		for (int i = 0; i < 8; i++)
		{
			castor_Renderer.color = invisible;
			yield return new WaitForSeconds(0.1f);
			castor_Renderer.color = visible;
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Leaving a ladder stops the ladder's Rigidbody2D, which it must have, so it does not keep
	/// sliding after a push.
	/// </summary>
	void OnCollisionExit2D(Collision2D target){
		// Checking if the castor left the ladder
		if (target.gameObject.CompareTag (MyTags.LADDER_TAG)) {

			// Updating the animator parameters
			target.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			target.gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0f;
			castorAnim.SetBool ("Grounded", false);
			castorAnim.SetBool ("Pushing", false);
		}
		
		// Checking if the castor left the floor
		if (target.gameObject.CompareTag (MyTags.FLOOR_TAG)) {
			castorAnim.SetBool ("Grounded", false);
		} 
	}

	void OnCollisionEnter2D(Collision2D target){
		// Comprobando que el castor tocó el piso
				
		if (target.gameObject.CompareTag (MyTags.FLOOR_TAG)) {
			// Updating the animator parameters
			castorAnim.SetBool ("Jumped", false);
			castorAnim.SetBool ("Grounded", true);
		}

		// Checking if the castor collided the ladder
		if(target.gameObject.CompareTag (MyTags.LADDER_TAG)){

			// Checking if the castor is on the ladder
			if(Physics2D.Raycast(transform.position, Vector2.down, 2f, ladderLayer)){

				// Updating the animator parameters
				print ("Is On Ladder");
				castorAnim.SetBool ("Jumped", false);
				castorAnim.SetBool ("Grounded", true);
			}
		}

		if(target.gameObject.CompareTag(MyTags.DEATH_TAG))
		 {
		 	// Respawn first, then lock movement, so the 2 s freeze happens at the respawn point.
		 	CastorRespawn();
		     CastorAttacked();
		 }

	}

	void OnCollisionStay2D(Collision2D target){
		// Checking if the castor is near the ladder
		if (target.gameObject.tag == MyTags.LADDER_TAG) {
			

			// Checking if the castor is facing the ladder
			if(Physics2D.Raycast(transform.position, visionSide, 2f, ladderLayer)){
				

				// Updating the animation parameter
				castorAnim.SetBool ("Pushing", true);
			}
		}
	}

    void CastorRespawn()
     {
          transform.position = Respawn.position;
     }
}
