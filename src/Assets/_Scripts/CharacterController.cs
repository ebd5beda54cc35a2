/*
 * Pushes a fighter sideways every physics step through its lower spine: an AI walks toward its
 * weapon target, and a player follows the Horizontal axis plus the on-screen joystick.
 */
using UnityEngine;
public class CharacterController : MonoBehaviour
{
	public bool isAI;
	public bool inMove;
	private CharacterParts charParts;
	private CharacterWeapons charWeapons;
	private void Awake()
	{
		this.charParts = base.GetComponent<CharacterParts>();
		this.charWeapons = base.GetComponent<CharacterWeapons>();
	}
	private void FixedUpdate()
	{
		float direction = 0f;
		if (this.isAI)
		{
			if (this.charWeapons.target != null)
			{
				float distance = this.charWeapons.target.position.x - this.charParts.spineLower.position.x;
				// A dead zone of one unit stops the AI; a target 3 units to the left gives -1, so
				// a push of -100.
				direction = (distance > 1f) ? 1f : ((distance < -1f) ? -1f : 0f);
			}
		}
		else
		{
			direction = Input.GetAxis("Horizontal");
			if (GameController.instance.androidJoystick != null)
			{
				direction += GameController.instance.androidJoystick.direction.x;
			}
		}
		this.inMove = (direction != 0f);
		this.charParts.spineLower.AddForce(new Vector2(direction * 100f, 0f));
	}
}
