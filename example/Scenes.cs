/*
 * Builds the Game and MainMenu scenes in code, where a Unity scene file would otherwise supply
 * them: it creates objects, adds components and fills private serialized fields by reflection.
 * Register hands both builders to SceneManager, which runs the matching one each time a scene
 * loads. Game refills the static references and the panels list that the host reads. Child, Box
 * and Panel build on one another: a box is a positioned child, and a panel is a child that starts
 * hidden and is recorded in panels.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
// The scene builders: they make the objects and set their fields, as Unity's loader would.
public static class Scenes
{
	/// <summary>
	/// World geometry goes on layer 8 and fighter parts on layer 9. As bit masks these are 1
	/// &lt;&lt; 8 = 256 for CharacterParams.worldLayers and 1 &lt;&lt; 9 = 512 for the water's
	/// trigger mask.
	/// </summary>
	public const int WorldLayer = 8;
	public const int FighterLayer = 9;
	public static GameObject player, ai, water, weapon, endPanel;
	public static List<GameObject> panels = new List<GameObject>();
	/// <summary>
	/// These are parallel arrays: index i names a CharacterParts field and gives that box's offset
	/// from the fighter root, for example head at (0, 3) and leftHandLower at (-0.8, 1.9). All
	/// three must keep the same length and order.
	/// </summary>
	private static string[] parts = { "spineUpper", "spineLower", "head", "leftHandUpper", "leftHandLower", "rightHandUpper", "rightHandLower", "leftLegUpper", "leftLegLower", "rightLegUpper", "rightLegLower" };
	private static float[] partsX = { 0, 0, 0, -0.4f, -0.8f, 0.4f, 0.8f, -0.2f, -0.2f, 0.2f, 0.2f };
	private static float[] partsY = { 2.2f, 1.4f, 3, 2.3f, 1.9f, 2.3f, 1.9f, 0.8f, 0.3f, 0.8f, 0.3f };
	public static void Register()
	{
		SceneManager.Register("Game", Game);
		SceneManager.Register("MainMenu", MainMenu);
	}
	/// <summary>
	/// Looks up an instance field of any access by its exact name on the runtime type. A wrong name
	/// makes GetField return null, and SetValue then throws NullReferenceException.
	/// </summary>
	public static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}
	private static GameObject Child(string name, GameObject parent, float x, float y, bool active = true)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent?.transform);
		child.transform.localPosition = new Vector3(x, y, 0f);
		child.SetActive(active);
		return child;
	}
	private static GameObject Box(string name, GameObject parent, float x, float y, float width, float height, int layer, bool trigger)
	{
		GameObject box = Child(name, parent, x, y);
		box.layer = layer;
		Collider2D collider = box.AddComponent<Collider2D>();
		collider.size = new Vector2(width, height);
		collider.isTrigger = trigger;
		return box;
	}
	private static GameObject Panel(string name, GameObject parent, bool active = false)
	{
		GameObject panel = Child(name, parent, 0f, 0f, active);
		panels.Add(panel);
		return panel;
	}
	private static GameObject Sword(float x, float y)
	{
		GameObject sword = Box("Sword", null, x, y, 0.3f, 1.2f, 0, true);
		sword.AddComponent<Weapon>().offset = new Vector3(0.3f, 0.5f, 0f);
		return sword;
	}
	public static void Game()
	{
		// The list is cleared first because this builder runs on every load of Game, and the
		// previous scene's panels no longer exist.
		panels.Clear();
		GameObject camera = Child("Main Camera", null, 0f, 2f);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<GameCamera>();
		Set(camera.AddComponent<CameraRotator>(), "rotationSpeed", 2f);
		Box("Ground", null, 0f, -0.5f, 20f, 1f, WorldLayer, false);
		// The water is centred at (20, -40) and measures 24 by 84, so it spans x 8 to 32 with its
		// top at y 2. The ground spans x -10 to 10 with its top at y 0, so the two overlap between
		// x 8 and 10.
		water = Box("Water", null, 20f, -40f, 24f, 84f, 4, true);
		Set(water.AddComponent<KillerTrigger>(), "triggerMask", (LayerMask)(1 << FighterLayer));
		GameObject endUI = Panel("Game End UI", null);
		Panel("Win Text", endUI).AddComponent<Text>().gameObject.AddComponent<WinText>();
		endPanel = Panel("End Panel", endUI);
		Set(endUI.AddComponent<GameEndUI>(), "panel", endPanel);
		Panel("Loading", null).AddComponent<Loading>();
		GameObject controller = Child("GameController", null, 0f, 0f);
		Set(controller.AddComponent<Timer>(), "text", Child("Timer Text", null, 0f, 0f).AddComponent<Text>());
		GameController gameController = controller.AddComponent<GameController>();
		gameController.gameUI = Panel("Game UI", null, true);
		gameController.pausePanel = Panel("Pause Panel", null);
		gameController.gameEndUI = endUI.GetComponent<GameEndUI>();
		gameController.androidJoystick = Child("Stick", gameController.gameUI, 100f, 100f).AddComponent<Stick>();
		// The enum concatenates as its name, which gives the key "Weapons/Sword". This template is
		// also a live object at the origin.
		Resources.Register("Weapons/" + Weapon.WeaponType.Sword, Sword(0f, 0f));
		// The pickup lies between the AI at x -6 and the player at x 2.
		weapon = Sword(-2f, 1.4f);
		player = Fighter("Player", false, 2f);
		ai = Fighter("AI", true, -6f);
	}
	private static GameObject Fighter(string name, bool isAI, float x)
	{
		GameObject root = Child(name, null, x, 0f);
		root.tag = "Player";
		CharacterParts characterParts = root.AddComponent<CharacterParts>();
		root.AddComponent<CharacterParams>().worldLayers = 1 << WorldLayer;
		root.AddComponent<CharacterController>().isAI = isAI;
		root.AddComponent<CharacterWeapons>();
		Set(root.AddComponent<Nickname>(), "textMesh", Child(name + " Label", root, 0f, 5f).AddComponent<TextMesh>());
		// The four limb fields get empty transforms at the root origin, separate from the eleven
		// physics boxes made below.
		foreach (string limb in new string[] { "leftHand", "rightHand", "leftLeg", "rightLeg" })
		{
			Set(characterParts, limb, Child(limb, root, 0f, 0f).transform);
		}
		for (int i = 0; i < parts.Length; i++)
		{
			Set(characterParts, parts[i], Box(parts[i], root, partsX[i], partsY[i], 0.4f, 0.4f, FighterLayer, false).AddComponent<Rigidbody2D>());
		}
		characterParts.head.gameObject.AddComponent<HeadForcer>();
		characterParts.leftLegLower.gameObject.AddComponent<LegsMover>();
		characterParts.rightLegLower.gameObject.AddComponent<LegsMover>();
		return root;
	}
	public static void MainMenu()
	{
		GameSettings settings = new GameObject("Settings").AddComponent<GameSettings>();
		foreach (FieldInfo field in typeof(GameSettings).GetFields())
		{
			if (field.FieldType.IsSubclassOf(typeof(Component)))
			{
				field.SetValue(settings, new GameObject(field.Name).AddComponent(field.FieldType));
			}
		}
	}
}
