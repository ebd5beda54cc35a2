/*
 * Shows the winner's name followed by " wins!" on its Text, rewriting it every Update from
 * GameController.instance.winName. The constructor stores the latest instance statically, and Show
 * activates the object.
 */
using UnityEngine;
using UnityEngine.UI;
public class WinText : MonoBehaviour
{
	public static WinText instance;
	private Text text;
	public WinText()
	{
		WinText.instance = this;
	}
	private void Awake()
	{
		this.text = base.GetComponent<Text>();
	}
	public void Show()
	{
		base.gameObject.SetActive(true);
	}
	private void Update()
	{
		this.text.text = GameController.instance.winName + " wins!";
	}
}
