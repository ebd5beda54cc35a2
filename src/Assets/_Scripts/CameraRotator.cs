/*
 * After every frame's updates, eases this object's rotation toward rotationAngles[currentAngle],
 * moving fixedDeltaTime times rotationSpeed of the remaining gap.
 */
using UnityEngine;
public class CameraRotator : MonoBehaviour
{
	[SerializeField]
	private float rotationSpeed;
	public int currentAngle;
	public Vector3[] rotationAngles = new Vector3[]
	{
		Vector3.zero
	};
	private void LateUpdate()
	{
		base.transform.rotation = Quaternion.Lerp(base.transform.rotation, Quaternion.Euler(this.rotationAngles[this.currentAngle]), Time.fixedDeltaTime * this.rotationSpeed);
	}
}
