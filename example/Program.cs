/*
 * Runs one unattended match. It loads the Game scene, starts the game and sets the horizontal axis
 * once to the given value. It then steps frames until the end panel opens or 60 unscaled seconds
 * pass. After each frame it prints any Text or TextMesh string that changed, and any watched panel
 * that went from closed to open.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
// The start: plays a match, the player walking by the first argument (1: to the water), and prints what changes on screen.
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		SceneManager.LoadScene("Game");
		Engine.Frame();
		GameController.instance.StartGame();
		Input.SetAxis("Horizontal", (args.Length > 0) ? float.Parse(args[0], CultureInfo.InvariantCulture) : 1f);
		Dictionary<object, string> shown = new Dictionary<object, string>();
		float start = Time.unscaledTime;
		void Print(string change) => Console.WriteLine("[{0,5:0.00} s] {1}", Time.unscaledTime - start, change);
		while (!Scenes.endPanel.activeSelf && Time.unscaledTime - start < 60f)
		{
			Engine.Frame();
			foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component>())
			{
				string text = (c as Text)?.text ?? (c as TextMesh)?.text;
				if (text != null && shown.GetValueOrDefault(c) != text)
				{
					Print(c.gameObject.name + ": \"" + text + "\"");
				}
				shown[c] = text;
			}
			foreach (GameObject panel in Scenes.panels)
			{
				// A panel has no entry the first time it is seen, so a panel that is already open
				// then is never reported as opening.
				if (panel.activeSelf && shown.GetValueOrDefault(panel) == "closed")
				{
					Print(panel.name + " opens");
				}
				shown[panel] = panel.activeSelf ? "open" : "closed";
			}
		}
	}
}
