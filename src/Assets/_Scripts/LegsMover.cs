/*
 * While the character is moving, oscillates swing between about -2 and 2 and pushes the leg
 * sideways in proportion to it, plus a constant downward pull.
 */
using UnityEngine;
public class LegsMover : MonoBehaviour
{
	private Rigidbody2D rb;
	private CharacterController characterController;
	private float swing;
	private bool swingBack;
	private void Awake()
	{
		this.rb = base.GetComponent<Rigidbody2D>();
		this.characterController = base.transform.root.GetComponent<CharacterController>();
	}
	private void FixedUpdate()
	{
		if (this.characterController.inMove)
		{
			if (this.swingBack)
			{
				// At 25 units per second, one sweep from -2 to 2 takes about 0.16 seconds.
				this.swing -= Time.deltaTime * 25f;
				if (this.swing < -2f)
				{
					this.swingBack = false;
				}
			}
			else
			{
				this.swing += Time.deltaTime * 25f;
				if (this.swing > 2f)
				{
					this.swingBack = true;
				}
			}
			// The sideways force peaks near ±400, with a constant 200 downward.
			this.rb.AddForce(new Vector2(this.swing * 200f, -200f));
		}
	}
}
