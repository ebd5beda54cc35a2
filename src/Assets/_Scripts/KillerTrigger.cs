/*
 * Anything entering whose layer bit is set in triggerMask takes 999999999 damage through its
 * root's CharacterParams.
 */
using UnityEngine;
public class KillerTrigger : MonoBehaviour
{
	[SerializeField]
	private LayerMask triggerMask;
	private void OnTriggerEnter2D(Collider2D collision)
	{
		if ((1 << collision.gameObject.layer & triggerMask.value) != 0)
		{
			collision.transform.root.gameObject.GetComponent<CharacterParams>().Damage(999999999);
		}
	}
}
