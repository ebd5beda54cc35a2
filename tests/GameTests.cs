/*
 * Exercises the game's scenes end to end by loading them through SceneManager and stepping the
 * Engine frame by frame, 0.02 s each, then asserting on game objects, UI texts, PlayerPrefs and
 * console output. Load is the shared entry: it registers the scenes, resets timeScale and the
 * Horizontal axis, loads a scene and runs one frame so Awake and Start have run. With start set,
 * it also begins a match and waits out the three-second countdown. The tests share static state
 * (Time, Input, PlayerPrefs, GameController.instance, Console output), which is why parallel runs
 * are turned off for the assembly.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using SmartLocalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
[assembly: CollectionBehavior(DisableTestParallelization = true)]
// What the game does, in the example's scenes, run by Engine frames.
public class GameTests
{
	private static GameController Load(bool start, string scene = "Game")
	{
		Scenes.Register();
		Time.timeScale = 1f;
		// Resetting the axis here keeps a value left by an earlier test from walking the player.
		Input.SetAxis("Horizontal", 0f);
		SceneManager.LoadScene(scene);
		Engine.Frame();
		if (start)
		{
			GameController.instance.StartGame();
			// Three seconds outlast the 3-2-1 countdown, which ticks in real time, so the match is
			// already running when Load returns.
			Engine.Run(3f);
		}
		return GameController.instance;
	}
	/// <summary>
	/// First throws when no UI Text has this name, which fails the test.
	/// </summary>
	private static string Text(string name) => Object.FindObjectsOfType<Text>().First(t => t.gameObject.name == name).text;
	/// <summary>
	/// A fighter's nickname label is the TextMesh whose root transform is that fighter.
	/// </summary>
	private static TextMesh Label(GameObject fighter) => Object.FindObjectsOfType<TextMesh>().First(t => t.transform.root == fighter.transform);
	private static CharacterParts Parts(GameObject fighter) => fighter.GetComponent<CharacterParts>();
	/// <summary>
	/// The UI culture is set before the menu loads because the LanguageManager here derives the
	/// system language from CurrentUICulture.
	/// </summary>
	private static GameSettings Open(string culture)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		Load(false, "MainMenu");
		return GameSettings.Instance;
	}
	[Fact]
	public void MatchStartsAfterTheCountdown()
	{
		GameController game = Load(false);
		game.StartGame();
		// The Timer Text still ticks once per Engine.Run(1f) at timeScale 0.01 because Timer waits
		// in real time.
		Assert.Equal(0.01f, Time.timeScale);
		foreach (string shown in new[] { "3", "2", "1" })
		{
			Assert.Equal(shown, Text("Timer Text"));
			// While the countdown runs, the game UI stays hidden, the player can't move and the
			// AI's weapons are off.
			Assert.False(game.gameUI.activeSelf || Scenes.player.GetComponent<CharacterController>().enabled || Scenes.ai.GetComponent<CharacterWeapons>().enabled);
			Engine.Run(1f);
		}
		Assert.True(Time.timeScale == 1f && game.gameUI.activeSelf && Scenes.ai.GetComponent<CharacterController>().enabled && Scenes.player.GetComponent<CharacterWeapons>().enabled);
		Assert.Equal(GameController.GameState.InGame, game.currentState);
		// One frame after the match starts, gameTime must have advanced.
		Engine.Frame();
		Assert.True(game.gameTime > 0f);
		SceneManager.LoadScene("Game");
		// With autoStart set, the reloaded scene shows the countdown's first number after one
		// frame, without a StartGame call.
		GameController.instance.autoStart = true;
		Engine.Frame();
		Assert.Equal("3", Text("Timer Text"));
	}
	[Fact]
	public void LastFighterStandingWins()
	{
		StringWriter log = new StringWriter();
		// Console output is captured so the ad shown at the end can be found in the log.
		Console.SetOut(log);
		GameController game = Load(true);
		Engine.Run(0.1f);
		Assert.Equal(GameController.GameState.InGame, game.currentState);
		// Damage of 100 takes the player's full health of 100; two frames later the match has
		// ended.
		Scenes.player.GetComponent<CharacterParams>().Damage(100);
		Engine.Run(0.04f);
		// The end screen first runs at timeScale 0.3 with the end panel closed; three seconds
		// later the panel is open and time is back to 1.
		Assert.True(game.currentState == GameController.GameState.Ended && !game.gameUI.activeSelf && game.gameEndUI.gameObject.activeSelf && !Scenes.endPanel.activeSelf && Time.timeScale == 0.3f);
		Assert.Equal(Scenes.ai.GetComponent<Nickname>().nickName + " wins!", Text("Win Text"));
		Engine.Run(3f);
		Assert.True(Scenes.endPanel.activeSelf && Time.timeScale == 1f);
		Assert.Contains("ad shown", log.ToString());
	}
	[Fact]
	public void PauseSlowsTimeAndResumeRestoresIt()
	{
		GameController game = Load(true);
		game.Pause();
		// Pause uses the countdown's 0.01 timeScale, not 0.
		Assert.True(Time.timeScale == 0.01f && game.pausePanel.activeSelf);
		game.Resume();
		Assert.True(Time.timeScale == 1f && !game.pausePanel.activeSelf);
	}
	[Fact]
	public void LevelsLoadBehindTheLoadingScreen()
	{
		GameController game = Load(false);
		GameObject player = Scenes.player;
		// The damage shows that the player after the restart is a fresh object with health 100.
		player.GetComponent<CharacterParams>().Damage(10);
		game.Pause();
		game.RestartLevel();
		Assert.True(Loading.instance.gameObject.activeSelf);
		// The old scene survives 1.9 s behind the loading screen and is gone by 2.1 s; the asserts
		// use Unity's Object-to-bool conversion, which turns false once an object is destroyed.
		Engine.Run(1.9f);
		Assert.True(player);
		Engine.Run(0.2f);
		Assert.False(player);
		Assert.Equal(100, Scenes.player.GetComponent<CharacterParams>().health);
		game = GameController.instance;
		// The game UI is switched on by hand so the test can see MainMenu hide it.
		game.gameUI.SetActive(true);
		game.Pause();
		game.MainMenu();
		Assert.True(Time.timeScale == 1f && !game.gameUI.activeSelf && Loading.instance.gameObject.activeSelf);
		Engine.Run(2f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}
	[Fact]
	public void TheStartPlaysAMatchThatTheAiWins()
	{
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		// Runs the program's entry point with console output captured; the log must show the
		// player's label reading dead, the AI winning and, last of all, the End Panel opening.
		Program.Main(new string[0]);
		Assert.Contains("Player Label: \"dead\"", log.ToString());
		Assert.Contains(Scenes.ai.GetComponent<Nickname>().nickName + " wins!", log.ToString());
		Assert.EndsWith("End Panel opens" + Environment.NewLine, log.ToString());
	}
	[Fact]
	public void FirstStartStoresDefaultsInTheSystemLanguage()
	{
		// The LanguageManager here reports the parent culture's English name, Russian or German;
		// Russian gives index 0 and code ru-RU, while German falls back to index 1 and en.
		foreach ((string culture, int language, string code) in new[] { ("ru-RU", 0, "ru-RU"), ("de-DE", 1, "en") })
		{
			// Clearing the prefs makes each pass a first start.
			PlayerPrefs.DeleteAll();
			GameSettings settings = Open(culture);
			Assert.True(PlayerPrefs.GetInt("firstStart") == 1 && PlayerPrefs.GetInt("language") == language && settings.languageUI.value == language);
			Assert.Equal(code, LanguageManager.Instance.currentLanguage);
			// The first-start defaults are blood on, bullet time off and music volume 0.5.
			Assert.True(settings.bloodUI.isOn && !settings.bulletTime && PlayerPrefs.GetFloat("musicVolume") == 0.5f);
		}
	}
	[Fact]
	public void HandlersStoreWhatLaterStartsLoad()
	{
		GameSettings settings = Open("en-US");
		int raised = 0;
		// Of the seven handlers called before the assert, exactly five raise updateSettings.
		settings.updateSettings.AddListener(() => raised++);
		settings.OnBlur(true);
		settings.OnEffects(false);
		settings.OnPostProcessing(true);
		settings.OnVolume(true);
		settings.OnLanguage(0);
		settings.OnBlood(false);
		settings.OnDifficult(3);
		Assert.Equal(5, raised);
		// OnLanguage(0) selects ru-RU, matching index 0 in the first-start test.
		Assert.Equal("ru-RU", LanguageManager.Instance.currentLanguage);
		settings.OnResolution(2);
		settings.OnResolution(17);
		settings.OnFullScreen(true);
		// After index 2 and then 17, the screen is 800x600, yet 17 is the index the reopened
		// settings hold.
		Assert.True(Screen.width == 800 && Screen.height == 600 && Screen.fullScreen);
		// Reopening the menu must bring back each choice the handlers stored, since the prefs are
		// not cleared.
		settings = Open("en-US");
		Assert.True(settings.blurUI.isOn && !settings.effectsUI.isOn && settings.postProcessing && settings.volumetricLight && !settings.bloodUI.isOn);
		Assert.True(settings.languageUI.value == 0 && settings.difficultUI.value == 3 && settings.resolution == 17);
	}
	/// <summary>
	/// Returns the change in the lower spine's x velocity over one frame; a push of 100 adds 2 per
	/// fixed step.
	/// </summary>
	private static float Walk(CharacterParts fighter)
	{
		float speed = fighter.spineLower.velocity.x;
		Engine.Frame();
		return fighter.spineLower.velocity.x - speed;
	}
	[Fact]
	public void FightersWalkByAxisStickAndTarget()
	{
		Load(true);
		CharacterParts player = Parts(Scenes.player), ai = Parts(Scenes.ai);
		Engine.Run(0.1f);
		Assert.Equal(Vector2.zero, player.leftLegLower.velocity);
		Input.SetAxis("Horizontal", 1f);
		// An axis value of 1 gives a push of 100, so the change is 2.
		Assert.Equal(2f, Walk(player), 3);
		Assert.NotEqual(0f, player.leftLegLower.velocity.x);
		// At timeScale 0.5, scaled time grows by 0.01 per frame, so a fixed step runs only every
		// other frame and two frames add 2 in total; the lower leg's y velocity falls by 4 in the
		// meantime.
		Time.timeScale = 0.5f;
		float fall = player.leftLegLower.velocity.y;
		Assert.Equal(2f, Walk(player) + Walk(player), 3);
		Assert.Equal(fall - 4f, player.leftLegLower.velocity.y, 3);
		Time.timeScale = 1f;
		Input.SetAxis("Horizontal", 0f);
		Stick stick = GameController.instance.androidJoystick;
		// A drag to the left gives the stick a direction that pushes by -2, the same size as the
		// full axis.
		stick.OnDrag(new PointerEventData { position = new Vector2(-400f, 100f) });
		Assert.Equal(-2f, Walk(player), 3);
		// Ending the drag must reset the stick, or the player would keep walking.
		stick.OnEndDrag(null);
		Assert.Equal(0f, Walk(player));
		// A target to the AI's right makes it walk right; with its own spine as target the
		// distance is 0, inside the dead zone, so there is no push.
		ai.GetComponent<CharacterWeapons>().target = player.head.transform;
		Assert.Equal(2f, Walk(ai), 3);
		ai.GetComponent<CharacterWeapons>().target = ai.spineLower.transform;
		Assert.Equal(0f, Walk(ai));
	}
	[Fact]
	public void AiNeverTargetsItselfTakesAFreeWeaponAimsAtAHeadAndDropsADeadTarget()
	{
		Load(false);
		CharacterWeapons weapons = Scenes.ai.GetComponent<CharacterWeapons>();
		Rigidbody2D hand = Parts(Scenes.ai).rightHandUpper;
		Weapon free = Scenes.weapon.GetComponent<Weapon>();
		weapons.enabled = true;
		// Over fifty frames, with the target cleared each time, every fresh pick must come from
		// outside the AI's own hierarchy.
		for (int i = 0; i < 50; i++, weapons.target = null)
		{
			Engine.Frame();
			Assert.NotEqual(Scenes.ai.transform, weapons.target?.root);
		}
		// The target is cleared each frame until the AI picks the free weapon, for at most 99
		// frames.
		for (int i = 0; i < 99 && weapons.target != free.transform; i++, Engine.Frame())
		{
			weapons.target = null;
		}
		// Once the weapon is on the AI, two frames are enough for it to be picked up into the
		// right upper hand and for the target to clear.
		free.transform.position = Scenes.ai.transform.position;
		Engine.Run(0.04f);
		Assert.True(free.used && weapons.weapon == free && free.transform.parent == hand.transform && weapons.target == null);
		weapons.target = Parts(Scenes.player).head.transform;
		weapons.targetParams = Scenes.player.GetComponent<CharacterParams>();
		// The expected velocity is the current one plus 3 units toward the target's head.
		Vector2 aimed = hand.velocity + ((Vector2)(weapons.target.position - hand.transform.position)).normalized * 3f;
		Engine.Frame();
		Assert.Equal(0f, (hand.velocity - aimed).magnitude, 2);
		// Killing the target must make the AI drop it on the next frame.
		weapons.targetParams.Damage(100);
		Engine.Frame();
		Assert.Null(weapons.target);
	}
	[Fact]
	public void WeaponsAtTheStartGoIntoTheirHands()
	{
		Load(false);
		CharacterParts ai = Parts(Scenes.ai);
		// Setting both hands to Sword makes the start equip two weapons.
		ai.GetComponent<CharacterWeapons>().leftHand = ai.GetComponent<CharacterWeapons>().rightHand = Weapon.WeaponType.Sword;
		GameController.instance.StartGame();
		Engine.Run(3.1f);
		Weapon[] held = Object.FindObjectsOfType<Weapon>().Where(w => w.used).ToArray();
		Weapon left = held.Single(w => w.transform.parent == ai.leftHandUpper.transform), right = held.Single(w => w.transform.parent == ai.rightHandUpper.transform);
		// The left weapon sits at its offset and is mirrored with x scale -1, while the right one
		// has its offset's y flipped.
		Assert.Equal(left.offset, left.transform.localPosition);
		Assert.Equal(-1f, left.transform.localScale.x);
		Assert.Equal(new Vector3(right.offset.x, -right.offset.y, 0f), right.transform.localPosition);
	}
	[Fact]
	public void WaterKillsAFighterOnceAndPassesOtherLayers()
	{
		GameController game = Load(true);
		CharacterParams player = Scenes.player.GetComponent<CharacterParams>();
		CharacterController controller = player.GetComponent<CharacterController>();
		Scenes.weapon.transform.position = Scenes.water.transform.position;
		Engine.Frame();
		Parts(Scenes.player).spineLower.transform.position = Scenes.water.transform.position;
		Engine.Frame();
		// One frame in the water kills the player, ends the match, turns the label red with the
		// text dead, and stops movement and weapons.
		Assert.True(player.isDeath && player.health <= 0 && game.currentState == GameController.GameState.Ended);
		Assert.True(Label(Scenes.player).text == "dead" && Label(Scenes.player).color.Equals(Color.red));
		Assert.False(controller.enabled || controller.inMove || player.GetComponent<CharacterWeapons>().enabled);
		// If each hit were subtracted, the third would wrap int health past its minimum into a
		// positive value, so the last check catches that overflow.
		player.Damage(999999999);
		player.Damage(999999999);
		player.Damage(999999999);
		Assert.True(player.health <= 0);
	}
	[Fact]
	public void NicknamesComeFromTheFileAndThePrefs()
	{
		// An empty stored nickname gives the default Player, while the AI's label is a line of
		// Resources/Nicknames.txt.
		PlayerPrefs.SetString("Nickname", "");
		Load(false);
		Assert.Equal("Player", Label(Scenes.player).text);
		Assert.Contains(Label(Scenes.ai).text, ((TextAsset)Resources.Load("Nicknames")).text.Split('\n'));
		PlayerPrefs.SetString("Nickname", "Neo");
		Load(false);
		Assert.Equal("Neo", Label(Scenes.player).text);
		// The label floats 2 units above the head.
		Assert.Equal(Parts(Scenes.player).head.position.y + 2f, Label(Scenes.player).transform.position.y, 3);
	}
	[Fact]
	public void HeadIsPushedUpHarderNearerTheGround()
	{
		Load(false);
		Rigidbody2D head = Parts(Scenes.ai).head;
		// Places the head at a height, zeroes its velocity and returns the upward velocity it
		// gains in one frame.
		float Push(float height)
		{
			head.transform.position = new Vector3(-6f, height, 0f);
			head.velocity = Vector2.zero;
			Engine.Frame();
			return head.velocity.y;
		}
		// A lower head gets a bigger push, and at 4.5 there is none, so the push fades with height
		// and stops below 4.5.
		Assert.True(Push(1f) > Push(3f) && Push(3f) > 0f && Push(4.5f) == 0f);
	}
	[Fact]
	public void CameraShakesBackAndTurns()
	{
		Load(false);
		Transform camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		// Space knocks the camera off its rest at (0, 2, 0), and within five seconds it settles
		// back.
		Input.Press(KeyCode.Space);
		Engine.Run(0.1f);
		Assert.True(Vector3.Distance(new Vector3(0f, 2f, 0f), camera.position) > 0.01f);
		Engine.Run(5f);
		Assert.True(Vector3.Distance(new Vector3(0f, 2f, 0f), camera.position) < 0.01f);
		// Setting the first rotation angle to 90 makes the camera turn there within three seconds.
		camera.GetComponent<CameraRotator>().rotationAngles[0].z = 90f;
		Engine.Run(3f);
		Assert.InRange(camera.rotation.eulerAngles.z, 89f, 90.1f);
	}
	[Fact]
	public void PoseIsCopiedToAnotherFighter()
	{
		Load(false);
		CharacterParts player = Parts(Scenes.player), ai = Parts(Scenes.ai);
		player.head.transform.rotation = Quaternion.Euler(0f, 0f, 30f);
		Vector3[] pose = player.GetTransforms();
		// Each pose entry holds a part's x, y and z rotation in degrees, and entry 2 is the head.
		Assert.Equal(0f, (pose[2] - new Vector3(player.head.position.x, player.head.position.y, 30f)).magnitude, 3);
		// The AI's HeadForcer is turned off so its push can't lift the head away from the copied
		// pose.
		ai.head.GetComponent<HeadForcer>().enabled = false;
		ai.head.velocity = Vector2.zero;
		ai.SetTransforms(pose);
		Engine.Run(1f);
		Assert.All(ai.GetTransforms().Zip(pose, (copied, wanted) => (copied - wanted).magnitude), distance => Assert.Equal(0f, distance, 2));
	}
	[Fact]
	public void IgnoredCollidersDoNotMeet()
	{
		Load(false);
		GameObject body = Parts(Scenes.player).spineLower.gameObject;
		// The IgnoreCollision component gets the water collider and one frame to start, so the
		// spine moved into the water triggers nothing and the player lives.
		body.AddComponent<IgnoreCollision>().col = Scenes.water.GetComponent<Collider2D>();
		Engine.Frame();
		body.transform.position = Scenes.water.transform.position;
		Engine.Frame();
		Assert.False(Scenes.player.GetComponent<CharacterParams>().isDeath);
	}

}
