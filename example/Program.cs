/*
 * Registers the levels, then runs one frame so the menu exists, because a load takes effect only
 * at the end of a frame. Then it reads standard input line by line until it ends. Run either sets
 * input state, moves or messages an object, or advances frames and prints that frame's GUI draws.
 * Input set by hold, hover or click has no effect until a frames command runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Starts the game at the menu and plays it from commands on standard input, one a line, printing
/// what a player would see. Names with spaces go in double quotes.
/// </summary>
public static class Program {
	
	/// <summary>
	/// Hold and release accept only these names: Q, E and Escape match KeyCode names, and Select
	/// and Jump are read as buttons.
	/// </summary>
	private static readonly string[] _keys = { "Q", "E", "Escape", "Select", "Jump" };
	
	public static void Main () {
		Levels.Register();
		Application.LoadLevel("Menu");
		Application.Frame(0.02f);
		Console.WriteLine("Menu loaded. Commands: frames N, hold K, release K, axis NAME V, hover [NAME], click X Y, move NAME X Y Z, send NAME MESSAGE, show NAME");
		string line;
		while((line = Console.ReadLine()) != null)
		{
			// Takes a quoted run or a run of non-spaces and strips the quotes, so send "My Box"
			// Restart gives three words.
			string[] words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
			if(words.Length > 0)
			{
				try
				{
					Run(words);
				}
				catch(Exception e) when (e is FormatException || e is IndexOutOfRangeException)
				{
					Console.WriteLine("usage: " + line.Trim() + " is missing a word or a number");
				}
			}
		}
	}
	
	private static void Run (string[] words) {
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		// A hover with no name skips the check and clears the hover.
		bool named = words[0] == "move" || words[0] == "send" || words[0] == "show" || (words[0] == "hover" && words.Length > 1);
		if(named && !target)
		{
			Console.WriteLine("no object named " + words[1]);
			return;
		}
		if((words[0] == "hold" || words[0] == "release") && !_keys.Contains(words[1]))
		{
			Console.WriteLine("no key or button named " + words[1] + "; try " + string.Join(", ", _keys));
			return;
		}
		switch(words[0])
		{
			case "frames":
				// Each frame is 0.02 s, so 50 frames is one second; N of zero or less runs nothing
				// but still prints.
				for(int i = int.Parse(words[1]); i > 0; i--)
				{
					Application.Frame(0.02f);
				}
				Console.WriteLine(Application.loadedLevelName + ", cursor " + (Screen.showCursor ? "shown" : "hidden"));
				// Frame clears this list before OnGUI runs, so it holds only the last frame's
				// draws.
				foreach(var call in GUI.drawn)
				{
					Console.WriteLine("  " + call.text + " at " + call.position + (call.alpha < 1 ? " faint " + call.alpha : ""));
				}
				break;
			case "hold":
				Input.Hold(words[1]);
				break;
			case "release":
				Input.Release(words[1]);
				break;
			case "axis":
				Input.SetAxis(words[1], float.Parse(words[2]));
				break;
			case "hover":
				Input.mouseOver = target ? target.name : null;
				break;
			case "click":
				// Lasts one frame, because the stub's end-of-frame step clears it.
				Input.click = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
				break;
			case "move":
				target.transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4]));
				break;
			case "send":
				target.SendMessage(words[2]);
				break;
			case "show":
				Console.WriteLine(Describe(target));
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
		}
	}
	
	private static string Describe (GameObject o) {
		List<string> parts = new List<string> { o.name + " at " + o.transform.position };
		Material material = o.GetComponent<Renderer>() ? o.GetComponent<Renderer>().material : null;
		if(material)
		{
			parts.Add("material " + material.name + " " + material.color + " tiled " + material.mainTextureScale);
		}
		if(o.GetComponent<GUIText>())
		{
			parts.Add("text " + o.GetComponent<GUIText>().material.color);
		}
		AudioSource sound = o.GetComponent<AudioSource>();
		if(sound)
		{
			parts.Add("sound " + (sound.isPlaying ? "playing" : "stopped"));
		}
		ParticleSystem particles = o.GetComponent<ParticleSystem>();
		if(particles)
		{
			parts.Add("particles " + (particles.isPlaying ? "playing" : "stopped"));
		}
		if(o.GetComponent<Rigidbody>())
		{
			parts.Add("velocity " + o.GetComponent<Rigidbody>().velocity);
		}
		return string.Join(", ", parts);
	}
}
