/*
 * Arms a fighter. A weapon that already sits inside a fighter claims its CharacterWeapons slot at
 * Start, while a loose one attaches to the upper right hand of the first unarmed fighter it
 * touches. The used flag stops a second claim.
 */
using UnityEngine;
public class Weapon : MonoBehaviour
{
	public enum WeaponType
	{
		None,
		Sword
	}
	public Vector3 offset;
	public bool used;
	private void Start()
	{
		CharacterWeapons characterWeapons = base.transform.root.GetComponent<CharacterWeapons>();
		if (characterWeapons != null)
		{
			this.used = true;
			characterWeapons.weapon = this;
		}
	}
	private void OnTriggerEnter2D(Collider2D collision)
	{
		CharacterWeapons characterWeapons = collision.transform.root.GetComponent<CharacterWeapons>();
		if (!this.used && characterWeapons != null && characterWeapons.weapon == null)
		{
			base.transform.SetParent(characterWeapons.GetComponent<CharacterParts>().rightHandUpper.transform);
			Vector3 position = this.offset;
			// The y of offset is negated, so (0.3, 0.5) places the weapon at (0.3, -0.5) relative
			// to the hand.
			position.y *= -1f;
			base.transform.localPosition = position;
			this.used = true;
			characterWeapons.weapon = this;
		}
	}
}
