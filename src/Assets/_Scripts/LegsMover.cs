using UnityEngine;
public class LegsMover : MonoBehaviour
{
	private Rigidbody2D rb;
	private CharacterController characterController;
	private float timera;
	private bool timerASwap;
	private void Awake()
	{
		this.rb = base.GetComponent<Rigidbody2D>();
		this.characterController = base.transform.root.GetComponent<CharacterController>();
	}
	private void FixedUpdate()
	{
		if (this.characterController.inMove)
		{
			if (this.timerASwap)
			{
				this.timera -= Time.deltaTime * 25f;
				if (this.timera < -2f)
				{
					this.timerASwap = false;
				}
			}
			else
			{
				this.timera += Time.deltaTime * 25f;
				if (this.timera > 2f)
				{
					this.timerASwap = true;
				}
			}
			this.rb.AddForce(new Vector2(this.timera * 200f, -200f));
		}
	}
}
