/*
 * Runs a match's lifecycle. Awake gathers Player-tagged objects and disables their controller and
 * weapon scripts. StartGame nearly freezes time and, after a countdown measured in real time,
 * re-enables them and enters InGame. Update then counts players with positive health and ends the
 * match when one or none remain, recording the survivor's nickname. Ending, restarting and
 * returning to the menu run as coroutines waiting in real time, so they proceed whatever
 * Time.timeScale is.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameController : MonoBehaviour
{
	public enum GameState
	{
		Ready,
		Starting,
		InGame,
		Paused,
		Ended
	}
	public GameState currentState;
	[Header("Game Settings:")]
	public int startDelay = 3;
	internal Timer timer;
	public GameCamera gameCamera;
	public GameObject pausePanel;
	public GameObject gameUI;
	public GameObject gameAndroidUI;
	public GameEndUI gameEndUI;
	public Stick androidJoystick;
	public static GameController instance;
	public bool skipStart;
	public bool autoStart;
	[HideInInspector]
	public float gameTime;
	internal string winName;
	private int alived;
	private GameObject lastAlived;
	internal List<GameObject> players = new List<GameObject>();
	/// <summary>
	/// The static instance is assigned at construction, so the most recently constructed controller
	/// wins.
	/// </summary>
	public GameController()
	{
		GameController.instance = this;
	}
	private void Awake()
	{
		if (AdmobHelper.instance != null)
		{
			AdmobHelper.instance.RequestAD();
		}
		timer = base.GetComponent<Timer>();
		// With autoStart, the coroutine runs only up to its first wait here, and players are
		// filled in below before it resumes and enables them.
		if (autoStart)
		{
			StartGame();
		}
		players.AddRange(GameObject.FindGameObjectsWithTag("Player"));
		foreach (GameObject player in players)
		{
			player.GetComponent<CharacterController>().enabled = false;
			player.GetComponent<CharacterWeapons>().enabled = false;
		}
		if (this.gameUI != null)
		{
			this.gameUI.SetActive(false);
		}
		if (this.gameCamera == null)
		{
			this.gameCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GameCamera>();
		}
	}
	public void StartGame()
	{
		// A timeScale of 0.01 keeps the scene almost frozen during the countdown.
		Time.timeScale = 0.01f;
		base.StartCoroutine(IStartGame());
	}
	public void Pause()
	{
		Time.timeScale = 0.01f;
		pausePanel.SetActive(true);
	}
	public void Resume()
	{
		Time.timeScale = 1f;
		pausePanel.SetActive(false);
	}
	public void MainMenu()
	{
		// Pending start or end coroutines are cancelled so they can't re-enable players or show
		// panels while leaving.
		base.StopAllCoroutines();
		base.StartCoroutine(IMainMenu());
	}
	private IEnumerator IMainMenu()
	{
		Time.timeScale = 1f;
		this.pausePanel.SetActive(true);
		this.gameUI.SetActive(false);
		Loading.instance.Show();
		yield return new WaitForSecondsRealtime(2f);
		SceneManager.LoadScene("MainMenu");
	}
	private IEnumerator IStartGame()
	{
		this.timer.Play(this.startDelay);
		// A realtime wait is needed because time is scaled to 0.01; a scaled 3-second wait would
		// last about 300 real seconds.
		yield return new WaitForSecondsRealtime(this.startDelay);
		Time.timeScale = 1f;
		this.gameUI.SetActive(true);
		foreach (GameObject player in this.players)
		{
			player.GetComponent<CharacterController>().enabled = true;
			player.GetComponent<CharacterWeapons>().enabled = true;
		}
		this.currentState = GameState.InGame;
	}
	public void Update()
	{
		if (this.currentState == GameState.InGame)
		{
			this.gameTime += Time.deltaTime;
			this.alived = 0;
			for (int i = 0; i < this.players.Count; i++)
			{
				CharacterParams playerParams = this.players[i].GetComponent<CharacterParams>();
				if (playerParams.health > 0)
				{
					this.alived++;
					this.lastAlived = playerParams.gameObject;
				}
			}
			if (this.alived <= 1 && this.currentState != GameState.Ended)
			{
				this.currentState = GameState.Ended;
				this.EndGame();
				// With one survivor, lastAlived is that player; the field also keeps its value
				// from earlier frames.
				this.winName = this.lastAlived.GetComponent<Nickname>().nickName;
			}
		}
	}
	public void EndGame()
	{
		base.StartCoroutine(IEndGame());
	}
	private IEnumerator IEndGame()
	{
		this.gameUI.SetActive(false);
		this.gameEndUI.gameObject.SetActive(true);
		// Slow motion at 0.3 lasts 3 real seconds before the end panel appears and time returns to
		// normal.
		Time.timeScale = 0.3f;
		WinText.instance.Show();
		yield return new WaitForSecondsRealtime(3f);
		this.gameEndUI.ShowPanel();
		Time.timeScale = 1f;
		AdmobHelper.instance.ShowAD();
	}
	public void RestartLevel()
	{
		this.LoadLevel(SceneManager.GetActiveScene().name);
	}
	public void LoadLevel(string levelName)
	{
		base.StartCoroutine(ILoadLevel(levelName));
	}
	public IEnumerator ILoadLevel(string levelName)
	{
		// The loading overlay is shown for 2 real seconds before the scene load.
		Loading.instance.Show();
		yield return new WaitForSecondsRealtime(2f);
		SceneManager.LoadScene(levelName);
		yield return null;
	}
}
