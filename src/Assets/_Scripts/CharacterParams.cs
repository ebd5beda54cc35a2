/*
 * Tracks a fighter's health. Damage subtracts from it, and the first time health reaches zero or
 * less it marks the fighter dead, calls Nickname.Dead and disables movement and weapons; after
 * that, further damage is ignored.
 */
using UnityEngine;
public class CharacterParams : MonoBehaviour
{
	public int health = 100;
	public bool isDeath;
	public LayerMask worldLayers;
	public void Damage(int damage)
	{
		if (this.isDeath)
		{
			return;
		}
		this.health -= damage;
		if (this.health <= 0)
		{
			this.isDeath = true;
			base.GetComponent<Nickname>().Dead();
			CharacterController characterController = base.GetComponent<CharacterController>();
			characterController.inMove = false;
			characterController.enabled = false;
			base.GetComponent<CharacterWeapons>().enabled = false;
		}
	}
}
