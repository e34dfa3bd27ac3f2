using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine's state is shared: each test loads a fresh level, with no input held, and runs frames
/// of 0.02 s as the example does.
/// </summary>
public abstract class Play {
	
	protected Play () {
		foreach(string name in new[] { "Q", "E", "Escape", "Select", "Jump" })
		{
			Input.Release(name);
		}
		Input.SetAxis("Mouse ScrollWheel", 0);
		Input.mouseOver = null;
		Levels.Register();
	}
	
	protected static void Load (string level) {
		Application.LoadLevel(level);
		Frames(2);
	}
	
	protected static void Frames (int count) {
		for(int i = 0; i < count; i++)
		{
			Application.Frame(0.02f);
		}
	}
	
	protected static T Get<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}
	
	protected static string At (string name) {
		return GameObject.Find(name).transform.position.ToString();
	}
	
	protected static void Move (string name, float x, float y, float z) {
		GameObject.Find(name).transform.position = new Vector3(x, y, z);
	}
	
	/// <summary>
	/// The width of the last frame's drawing of that text or texture; 0 when it was not drawn.
	/// </summary>
	protected static float Width (string text) {
		return GUI.drawn.Where(d => d.text == text).Select(d => d.position.width).SingleOrDefault();
	}
	
	protected static int Drawn (string text, float alpha) {
		return GUI.drawn.Count(d => d.text == text && d.alpha == alpha);
	}
}
