/*
 * The constructor publishes each new instance as Loading.instance, so the last one created wins;
 * Show activates its object.
 */
using UnityEngine;
public class Loading : MonoBehaviour
{
	public static Loading instance;
	public Loading()
	{
		Loading.instance = this;
	}
	public void Show()
	{
		base.gameObject.SetActive(true);
	}
}
