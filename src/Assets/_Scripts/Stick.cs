/*
 * Backs an on-screen joystick: a drag sets direction, and ending the drag resets it to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class Stick : MonoBehaviour, IDragHandler, IEndDragHandler
{
	[SerializeField]
	private float radius = 100f;
	public Vector2 direction;
	public void OnDrag(PointerEventData eventData)
	{
		// The offset is divided by a radius of 100: a pointer 50 px right gives (0.5, 0), while
		// 300 px gives (3, 0), which is capped to (1, 0).
		this.direction = (eventData.position - (Vector2)base.transform.position) / this.radius;
		if (this.direction.magnitude > 1f)
		{
			this.direction = this.direction.normalized;
		}
	}
	public void OnEndDrag(PointerEventData eventData)
	{
		this.direction = Vector2.zero;
	}
}
