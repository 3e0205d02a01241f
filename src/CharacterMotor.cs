using UnityEngine;

/// <summary>
/// The player's motor. The level's scripts read where the player is and how fast it goes from its
/// statics; a push given through SetVelocity carries the player through its CharacterController
/// and dies out.
/// </summary>
[System.Serializable]
public class CharacterMotor : MonoBehaviour {
	// 0 indoors, 1 or 2 outdoors, 3 on stone; the level's scripts set it.
	public static int outside;
	// The player's current speed, written every step.
	public static float vel;
	// Motor steps since the player started.
	public static int bt;
	// 1 while the player is dying.
	public static int die;

	public Vector3 velocity;
	// How quickly a push dies out, per second.
	public float damping = 5;

	public void SetVelocity(Vector3 velocity) {
		this.velocity = velocity;
	}

	void FixedUpdate() {
		bt++;
		CharacterController controller = GetComponent(typeof(CharacterController)) as CharacterController;
		controller.Move(velocity * Time.deltaTime);
		vel = controller.velocity.magnitude;
		velocity = Vector3.Lerp(velocity, Vector3.zero, damping * Time.deltaTime);
	}
}
