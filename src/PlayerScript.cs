using UnityEngine;

public class PlayerScript : MonoBehaviour {

	public float turnSpeed = 1.0f;
	public float moveSpeed = 1.0f;
	public float animationSpeedModifier = 1.0f;
	public float g = 1.0f;
	private CharacterController cc;

	public Animation a;
	// Use this for initialization
	void Start () {
		cc = this.GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
		float hmag = Input.GetAxis("Horizontal");
		float vmag = Input.GetAxis("Vertical");
		//V magnitude is all the forward/backward movement there is.
		//if H magnitude is greater than V magnitude, use V magnitude instead and preserve the sign.
		if (Mathf.Abs(hmag) > Mathf.Abs(vmag)){
			hmag = Mathf.Sign(hmag) * Mathf.Abs(vmag);
		}
		transform.Rotate(Vector3.up, hmag * turnSpeed * Time.deltaTime);
		//turn the player character depending on horizontal movement.
		//don't turn too fast when moving diagonally to go backwards though!
		//Now move the character forward and backward, but not faster diagonally.
		cc.Move(transform.forward * vmag * moveSpeed * Time.deltaTime);
		// This is a constant fall of g units per second, with no acceleration, to keep the
		// controller grounded.
		cc.Move(Time.deltaTime*Vector3.down*g);
		
		// Clamped to -1..1, so a negative vmag plays the walk backwards.
		a["Boxperson Walk"].speed = animationSpeedModifier * Mathf.Max(Mathf.Min(vmag, 1.0f), -1.0f);
		a["Boxperson Run"].speed = animationSpeedModifier * Mathf.Max(Mathf.Min(vmag, 1.0f), -1.0f);
	}
}
