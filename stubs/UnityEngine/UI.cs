// Stand-in for Unity's UI controls, events and SceneManager, which runs host-registered scene builders.
using System;
using System.Collections.Generic;
using System.Linq;
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
	public class Toggle : MonoBehaviour
	{
		public bool isOn;
	}
	public class Dropdown : MonoBehaviour
	{
		public int value;
	}
	public class Slider : MonoBehaviour
	{
		public float value;
	}
}
namespace UnityEngine.Events
{
	public class UnityEvent
	{
		private Action listeners;
		public void AddListener(Action call) => listeners += call;
		public void Invoke() => listeners?.Invoke();
	}
}
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
	}
	public interface IDragHandler
	{
		void OnDrag(PointerEventData eventData);
	}
	public interface IEndDragHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}
}
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}
	public static class SceneManager
	{
		private static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		private static string active;
		// Host side, not Unity API.
		public static void Register(string sceneName, Action builder) => builders[sceneName] = builder;
		public static Scene GetActiveScene() => new Scene { name = active };
		/// <summary>
		/// Tears down the old scene and builds the new one at once, even for an unregistered name,
		/// which leaves an empty scene. Unity loads on the next frame and refuses a scene that is
		/// not in the build.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			foreach (GameObject g in GameObject.scene.Where(g => !g.transform.root.gameObject.kept).ToList())
			{
				GameObject.scene.Remove(g);
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			active = sceneName;
			if (builders.TryGetValue(sceneName, out Action builder))
				builder();
		}
	}
}
