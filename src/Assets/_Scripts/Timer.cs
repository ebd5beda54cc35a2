/*
 * Counts down whole seconds on a UI text in real time, so slowed game time doesn't stretch it,
 * then clears the text.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class Timer : MonoBehaviour
{
	[SerializeField]
	private Text text;
	public void Play(int seconds)
	{
		base.StartCoroutine(IPlay(seconds));
	}
	private IEnumerator IPlay(int seconds)
	{
		for (int i = seconds; i > 0; i--)
		{
			this.text.text = i.ToString();
			yield return new WaitForSecondsRealtime(1f);
		}
		this.text.text = string.Empty;
	}
}
