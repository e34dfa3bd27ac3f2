// Stand-in for Unity 4's UnityEngine: time, screen, input, GUI, levels and the frame loop. The host
// registers level builders, sets input, runs frames and reads what the GUI drew.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public static class Time {
	public static float deltaTime { get; internal set; }
}

public static class Screen {
	public static readonly int width = 800;
	public static readonly int height = 600;
	public static bool showCursor = true;
}

public static class Debug {
	public static void Log (object message) {
		Console.WriteLine(message);
	}
}

public enum KeyCode { Q, E, Escape }

/// <summary>
/// Keys and buttons are held by name ("Q", "Escape", "Select"); the host also names the object under
/// the mouse and the GUI point clicked in the next frame.
/// </summary>
public static class Input {
	
	private static HashSet<string> _held = new HashSet<string>();
	private static HashSet<string> _down = new HashSet<string>();
	private static Dictionary<string, float> _axes = new Dictionary<string, float>();
	
	public static string mouseOver;
	public static Vector2? click;
	
	public static bool GetKey (KeyCode key) {
		return _held.Contains(key.ToString());
	}
	
	public static bool GetKeyDown (KeyCode key) {
		return _down.Contains(key.ToString());
	}
	
	public static bool GetButton (string buttonName) {
		return _held.Contains(buttonName);
	}
	
	public static float GetAxis (string axisName) {
		return _axes.GetValueOrDefault(axisName);
	}
	
	public static void Hold (string name) {
		if(_held.Add(name))
		{
			_down.Add(name);
		}
	}
	
	public static void Release (string name) {
		_held.Remove(name);
	}
	
	public static void SetAxis (string axisName, float value) {
		_axes[axisName] = value;
	}
	
	internal static void EndFrame () {
		_down.Clear();
		click = null;
	}
}

/// <summary>
/// Records what each frame draws: the text or texture name, where, and the colour's alpha.
/// </summary>
public static class GUI {
	
	public static Color color = new Color(1, 1, 1, 1);
	public static List<(string text, Rect position, float alpha)> drawn = new List<(string, Rect, float)>();
	
	public static void Label (Rect position, string text, GUIStyle style) {
		drawn.Add((text, position, color.a));
	}
	
	public static void DrawTexture (Rect position, Texture image) {
		drawn.Add((image.name, position, color.a));
	}
	
	public static bool Button (Rect position, string text, GUIStyle style) {
		drawn.Add((text, position, color.a));
		return Input.click.HasValue && position.Contains(Input.click.Value);
	}
}

public static class Application {
	
	public static string loadedLevelName;
	public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
	
	private static string _pending;
	private static GameObject _hovered;
	private static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();
	
	/// <summary>
	/// Loads at the end of the frame: every object not kept is destroyed, then the level's builder
	/// creates its objects.
	/// </summary>
	public static void LoadLevel (string name) {
		if(!levels.ContainsKey(name))
		{
			throw new ArgumentException("No level named " + name);
		}
		_pending = name;
	}
	
	/// <summary>
	/// Runs one frame: Awake of new components, then their Start, trigger messages, Update, the
	/// mouse, OnGUI and a pending level load.
	/// </summary>
	public static void Frame (float deltaTime) {
		Time.deltaTime = deltaTime;
		Broadcast("Awake", c => !c._awoken && (c._awoken = true));
		Broadcast("Start", c => !c._started && (c._started = true));
		Triggers();
		Broadcast("Update", c => true);
		GameObject over = Input.mouseOver == null ? null : GameObject.Find(Input.mouseOver);
		if(_hovered && _hovered != over)
		{
			_hovered.SendMessage("OnMouseExit");
		}
		if(over)
		{
			over.SendMessage("OnMouseOver");
		}
		_hovered = over;
		GUI.drawn.Clear();
		Broadcast("OnGUI", c => {
			GUI.color = new Color(1, 1, 1, 1);
			return true;
		});
		Input.EndFrame();
		if(_pending != null)
		{
			foreach(GameObject o in GameObject._all.FindAll(o => !o._keep))
			{
				o._destroyed = true;
				o._components.ForEach(c => c._destroyed = true);
				GameObject._all.Remove(o);
			}
			loadedLevelName = _pending;
			_pending = null;
			levels[loadedLevelName]();
		}
	}
	
	private static void Broadcast (string message, Func<Component, bool> when) {
		foreach(GameObject o in GameObject._all.ToArray())
		{
			foreach(Component c in o._components.ToArray())
			{
				if(c is MonoBehaviour && c && when(c))
				{
					c.Send(message, null);
				}
			}
		}
	}
	
	/// <summary>
	/// A trigger gets OnTriggerEnter when its box starts to overlap another object's collider, and
	/// OnTriggerExit when they part.
	/// </summary>
	private static void Triggers () {
		List<Collider> colliders = Physics.Colliders();
		foreach(Collider trigger in colliders.FindAll(c => c.isTrigger))
		{
			foreach(Collider other in colliders)
			{
				bool touching = other.gameObject != trigger.gameObject && trigger.Overlaps(other);
				if(touching && _touching.Add((trigger, other)))
				{
					trigger.gameObject.SendMessage("OnTriggerEnter", other);
				}
				else if(!touching && _touching.Remove((trigger, other)))
				{
					trigger.gameObject.SendMessage("OnTriggerExit", other);
				}
			}
		}
	}
}
