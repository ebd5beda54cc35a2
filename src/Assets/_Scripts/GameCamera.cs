/*
 * Eases the camera toward savePos each frame while savePos eases back to the start position, so
 * Shake pushes the camera off and it springs back.
 */
using UnityEngine;
public class GameCamera : MonoBehaviour
{
	private Camera cam;
	private Vector3 savePos;
	private Vector3 startPos;
	private void Awake()
	{
		cam = base.GetComponent<Camera>();
		savePos = base.transform.position;
		startPos = savePos;
	}
	public void Update()
	{
		base.transform.position = Vector3.Lerp(base.transform.position, savePos, Time.deltaTime * 5f);
		savePos = Vector3.Lerp(savePos, startPos, Time.deltaTime * 5f);
		if (Input.GetKeyDown(KeyCode.Space))
		{
			Shake();
		}
	}
	public void Shake()
	{
		// Each axis gets a random offset between -2.5 and 2.5; z is untouched.
		savePos += new Vector3(-0.5f + Random.value, -0.5f + Random.value, 0f) * 5f;
	}
}
