/*
 * Holds the end-of-game panel, which the scene assigns and ShowPanel makes visible.
 */
using UnityEngine;
public class GameEndUI : MonoBehaviour
{
	[SerializeField]
	private GameObject panel;
	public void ShowPanel()
	{
		this.panel.SetActive(true);
	}
}
