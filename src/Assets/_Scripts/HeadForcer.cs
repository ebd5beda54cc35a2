/*
 * Holds a ragdoll part up by raycasting down against the character's worldLayers and pushing
 * upward with a force that grows as the ground gets closer.
 */
using UnityEngine;
public class HeadForcer : MonoBehaviour
{
	[SerializeField]
	private Gradient gradient = new Gradient();
	[SerializeField]
	private float headForce = 3000f;
	[SerializeField]
	private float height = 4f;
	private RaycastHit2D hit;
	private CharacterParams characterParams;
	private Rigidbody2D rb;
	private void Awake()
	{
		this.rb = base.GetComponent<Rigidbody2D>();
		this.characterParams = base.transform.root.GetComponent<CharacterParams>();
	}
	private void FixedUpdate()
	{
		this.hit = Physics2D.Raycast(base.transform.position, Vector2.down, this.height, this.characterParams.worldLayers);
		if (this.hit.collider)
		{
			// The ratio runs from 0 at contact to 1 at full height. A hit 1 unit away with height
			// 4 gives 0.25 and a force of 0.75 × 3000 = 2250.
			float heightRatio = Vector3.Distance(base.transform.position, this.hit.point) / this.height;
			Debug.DrawLine(base.transform.position, this.hit.point, this.gradient.Evaluate(heightRatio));
			this.rb.AddForce(Vector3.up * ((1f - heightRatio) * this.headForce));
			return;
		}
		// With no ground in range, no force is applied; only a white debug line is drawn.
		Debug.DrawLine(base.transform.position, base.transform.position + Vector3.down * 10f, Color.white);
	}
}
