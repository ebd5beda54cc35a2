/*
 * Spawns weapon prefabs into a character's hands at start, then each physics step runs a simple
 * targeting loop. With no target, it either picks the head of a random Player-tagged character or,
 * when it holds no weapon, a random unused Weapon to fetch. While a target exists and a weapon is
 * held, it pushes the upper right hand toward that target. The target clears once a fetched weapon
 * gets assigned or the targeted character's params report death, so a new one is chosen on the
 * next step.
 */
using System.Collections.Generic;
using UnityEngine;
public class CharacterWeapons : MonoBehaviour
{
	public Weapon.WeaponType leftHand = Weapon.WeaponType.None;
	public Weapon.WeaponType rightHand = Weapon.WeaponType.None;
	private CharacterParts charParts;
	public bool usedWeapon;
	public Weapon weapon;
	public bool findWeapon;
	public Transform target;
	public CharacterParams targetParams;
	private void Start()
	{
		charParts = base.GetComponent<CharacterParts>();
		if (this.leftHand != Weapon.WeaponType.None)
		{
			// The prefab path is "Weapons/" plus the enum name, so each non-None WeaponType needs
			// a matching prefab under Resources/Weapons.
			GameObject leftWeapon = (GameObject)Object.Instantiate(Resources.Load("Weapons/" + this.leftHand));
			leftWeapon.transform.SetParent(charParts.leftHandUpper.transform);
			leftWeapon.transform.localPosition = leftWeapon.GetComponent<Weapon>().offset;
			// Negating local x mirrors the left-hand copy so it faces the opposite way from the
			// right-hand one.
			leftWeapon.transform.localScale = new Vector3(-leftWeapon.transform.localScale.x, leftWeapon.transform.localScale.y, leftWeapon.transform.localScale.z);
		}
		if (this.rightHand != Weapon.WeaponType.None)
		{
			GameObject rightWeapon = (GameObject)Object.Instantiate(Resources.Load("Weapons/" + this.rightHand));
			rightWeapon.transform.SetParent(charParts.rightHandUpper.transform);
			Vector3 offset = rightWeapon.GetComponent<Weapon>().offset;
			// The right hand mirrors the prefab's offset on y instead of flipping scale.
			offset.y *= -1f;
			rightWeapon.transform.localPosition = offset;
		}
	}
	public void FixedUpdate()
	{
		if (target != null)
		{
			if (weapon != null)
			{
				// The hand-to-target vector is normalized, so the push is a constant 150 whatever
				// the distance.
				Vector3 direction = -(charParts.rightHandUpper.transform.position - target.transform.position).normalized;
				charParts.rightHandUpper.AddForce(direction * 150f);
			}
			// While fetching, the target is dropped as soon as weapon becomes non-null.
			if (findWeapon && weapon != null)
			{
				target = null;
				findWeapon = false;
			}
			// Death is only checked for player targets, not while fetching.
			if (!findWeapon && targetParams != null && targetParams.isDeath)
			{
				target = null;
			}
		}
		else
		{
			GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
			Weapon[] weapons = Object.FindObjectsOfType<Weapon>();
			List<Weapon> freeWeapons = new List<Weapon>();
			for (int i = 0; i < weapons.Length; i++)
			{
				if (!weapons[i].used)
				{
					freeWeapons.Add(weapons[i]);
				}
			}
			// Random.Range with ints excludes the upper bound, so this yields 0..9 and only 6..9
			// pass: a 4-in-10 chance to pick a player.
			if (Random.Range(0, 10) > 5)
			{
				target = players[Random.Range(0, players.Length)].transform;
				targetParams = target.transform.GetComponent<CharacterParams>();
				target = target.transform.GetComponent<CharacterParts>().head.transform;
				// The chosen head belongs to this character, so the pick is discarded and another
				// is tried next step.
				if (target.root.transform == base.transform)
				{
					target = null;
				}
			}
			else if (weapon == null && freeWeapons.Count > 0)
			{
				// This branch is reached only when unarmed and at least one unused weapon exists.
				target = freeWeapons[Random.Range(0, freeWeapons.Count)].transform;
				findWeapon = true;
			}
		}
	}
}
