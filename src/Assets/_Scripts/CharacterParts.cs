/*
 * Snapshots and replays the pose of eleven 2D limb bodies. GetTransforms packs each body's x, y
 * and rotation angle into one Vector3. SetTransforms stores such an array, and FixedUpdate then
 * eases the same bodies toward it. Both rely on one fixed order: spine upper and lower, head, then
 * upper and lower for left hand, right hand, left leg and right leg.
 */
using System.Collections.Generic;
using UnityEngine;
public class CharacterParts : MonoBehaviour
{
	[Header("Spine")]
	public Rigidbody2D spineUpper;
	public Rigidbody2D spineLower;
	[Header("Head")]
	public Rigidbody2D head;
	[Header("Left Hand")]
	public Transform leftHand;
	public Rigidbody2D leftHandUpper;
	public Rigidbody2D leftHandLower;
	[Header("Right Hand")]
	public Transform rightHand;
	public Rigidbody2D rightHandUpper;
	public Rigidbody2D rightHandLower;
	[Header("Left Leg")]
	public Transform leftLeg;
	public Rigidbody2D leftLegUpper;
	public Rigidbody2D leftLegLower;
	[Header("Right Leg")]
	public Transform rightLeg;
	public Rigidbody2D rightLegUpper;
	public Rigidbody2D rightLegLower;
	[Header("Other:")]
	public SpriteRenderer healthSprite;
	/// <summary>
	/// Latest snapshot from SetTransforms. It stays null until the first call, so FixedUpdate does
	/// nothing before then.
	/// </summary>
	private Vector3[] lastData;
	public List<Transform> transforms = new List<Transform>();
	/// <summary>
	/// Builds the list in the same order GetTransforms reads, so index i of a snapshot maps to the
	/// same body.
	/// </summary>
	private void Awake()
	{
		transforms.Add(spineUpper.transform);
		transforms.Add(spineLower.transform);
		transforms.Add(head.transform);
		transforms.Add(leftHandUpper.transform);
		transforms.Add(leftHandLower.transform);
		transforms.Add(rightHandUpper.transform);
		transforms.Add(rightHandLower.transform);
		transforms.Add(leftLegUpper.transform);
		transforms.Add(leftLegLower.transform);
		transforms.Add(rightLegUpper.transform);
		transforms.Add(rightLegLower.transform);
	}
	public void SetTransforms(Vector3[] data)
	{
		lastData = data;
	}
	public void FixedUpdate()
	{
		if (lastData != null)
		{
			// Loops over the snapshot's length, so an array longer than the eleven list entries
			// would run past transforms.
			for (int i = 0; i < lastData.Length; i++)
			{
				// The conversion to Vector2 drops the angle in z, so the position's z becomes 0.
				// With a 0.02 s step, each tick closes 40% of the gap.
				transforms[i].position = Vector2.Lerp(transforms[i].position, lastData[i], Time.fixedDeltaTime * 20f);
				transforms[i].rotation = Quaternion.Lerp(transforms[i].rotation, Quaternion.Euler(0f, 0f, lastData[i].z), Time.fixedDeltaTime * 30f);
			}
		}
	}
	public Vector3[] GetTransforms()
	{
		return new Vector3[]
		{
			new Vector3(spineUpper.position.x, spineUpper.position.y, spineUpper.rotation),
			new Vector3(spineLower.position.x, spineLower.position.y, spineLower.rotation),
			new Vector3(head.position.x, head.position.y, head.rotation),
			new Vector3(leftHandUpper.position.x, leftHandUpper.position.y, leftHandUpper.rotation),
			new Vector3(leftHandLower.position.x, leftHandLower.position.y, leftHandLower.rotation),
			new Vector3(rightHandUpper.position.x, rightHandUpper.position.y, rightHandUpper.rotation),
			new Vector3(rightHandLower.position.x, rightHandLower.position.y, rightHandLower.rotation),
			new Vector3(leftLegUpper.position.x, leftLegUpper.position.y, leftLegUpper.rotation),
			new Vector3(leftLegLower.position.x, leftLegLower.position.y, leftLegLower.rotation),
			new Vector3(rightLegUpper.position.x, rightLegUpper.position.y, rightLegUpper.rotation),
			new Vector3(rightLegLower.position.x, rightLegLower.position.y, rightLegLower.rotation)
		};
	}
}
