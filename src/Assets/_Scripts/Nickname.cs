/*
 * Chooses a display name at Awake, writes it to a TextMesh, and keeps that label 2 units above the
 * head every frame. AI characters get a random line from the Nicknames resource; the player gets
 * the saved "Nickname" pref, falling back to "Player".
 */
using UnityEngine;
public class Nickname : MonoBehaviour
{
	[SerializeField]
	private TextMesh textMesh;
	private CharacterController charController;
	private CharacterParts charParts;
	public string nickName;
	private void Awake()
	{
		charController = base.GetComponent<CharacterController>();
		charParts = base.GetComponent<CharacterParts>();
		if (charController.isAI)
		{
			TextAsset textAsset = (TextAsset)Resources.Load("Nicknames");
			// Splitting only on '\n' leaves any '\r' at line ends, and an empty trailing line can
			// be picked as a name.
			string[] nicknames = textAsset.text.Split('\n');
			nickName = nicknames[Random.Range(0, nicknames.Length)];
		}
		else
		{
			nickName = PlayerPrefs.GetString("Nickname");
			if (string.IsNullOrEmpty(nickName))
			{
				nickName = "Player";
			}
		}
		textMesh.text = nickName;
	}
	public void Update()
	{
		textMesh.transform.position = charParts.head.transform.position + Vector3.up * 2f;
	}
	public void Dead()
	{
		// Only the label changes; nickName keeps the real name, which GameController reads for the
		// winner.
		this.textMesh.text = "dead";
		this.textMesh.color = Color.red;
	}
}
