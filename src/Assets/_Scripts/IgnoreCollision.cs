/*
 * Stops physics contacts between this object's own 2D collider and col.
 */
using UnityEngine;
public class IgnoreCollision : MonoBehaviour
{
	public Collider2D col;
	private void Awake()
	{
		Physics2D.IgnoreCollision(base.GetComponent<Collider2D>(), this.col);
	}
}
