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
			GameObject gameObject = (GameObject)Object.Instantiate(Resources.Load("Weapons/" + this.leftHand));
			gameObject.transform.SetParent(charParts.leftHandUpper.transform);
			gameObject.transform.localPosition = gameObject.GetComponent<Weapon>().offset;
			gameObject.transform.localScale = new Vector3(-gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
		}
		if (this.rightHand != Weapon.WeaponType.None)
		{
			GameObject gameObject2 = (GameObject)Object.Instantiate(Resources.Load("Weapons/" + this.rightHand));
			gameObject2.transform.SetParent(charParts.rightHandUpper.transform);
			Vector3 offset = gameObject2.GetComponent<Weapon>().offset;
			offset.y *= -1f;
			gameObject2.transform.localPosition = offset;
		}
	}
	public void FixedUpdate()
	{
		if (target != null)
		{
			if (weapon != null)
			{
				Vector3 normalized = -(charParts.rightHandUpper.transform.position - target.transform.position).normalized;
				charParts.rightHandUpper.AddForce(normalized * 150f);
			}
			if (findWeapon && weapon != null)
			{
				target = null;
				findWeapon = false;
			}
			if (!findWeapon && targetParams != null && targetParams.isDeath)
			{
				target = null;
			}
		}
		else
		{
			GameObject[] array = GameObject.FindGameObjectsWithTag("Player");
			Weapon[] array2 = Object.FindObjectsOfType<Weapon>();
			System.Collections.Generic.List<Weapon> list = new System.Collections.Generic.List<Weapon>();
			for (int i = 0; i < array2.Length; i++)
			{
				if (!array2[i].used)
				{
					list.Add(array2[i]);
				}
			}
			if (Random.Range(0, 10) > 5)
			{
				target = array[Random.Range(0, array.Length)].transform;
				targetParams = target.transform.GetComponent<CharacterParams>();
				target = target.transform.GetComponent<CharacterParts>().head.transform;
				if (target.root.transform == base.transform)
				{
					target = null;
				}
			}
			else if (weapon == null && list.Count > 0)
			{
				target = list[Random.Range(0, list.Count)].transform;
				findWeapon = true;
			}
		}
	}
}
