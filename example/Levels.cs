/*
 * Puts three level builders into Application.levels, and the frame loop calls one by name when a
 * load completes. Each builder creates GameObjects and writes the public fields that scripts read.
 * Level01 and Final begin with the shared Level setup; Menu makes no manager, player or sun.
 * Place, Box, Spawn and Text do the positioning, sizing, materials and colliders. Objects join the
 * global list in creation order, so GameObject.Find gets the earliest object with a name.
 */
using UnityEngine;

/// <summary>
/// Builds the levels' objects, with the inspector values the scripts need. Ground top is at y 0;
/// the sun's arc is at z -20, so the wall at z -5 shades the spot at (0, 1, 0).
/// </summary>
public static class Levels {
	
	/// <summary>
	/// Must run before the first LoadLevel, which throws ArgumentException for a name not in the
	/// dictionary; a second call only replaces the same three entries.
	/// </summary>
	public static void Register () {
		Application.levels["Menu"] = Menu;
		Application.levels["Level01"] = Level01;
		Application.levels["Final"] = Final;
	}
	
	private static void Menu () {
		PlayButton play = Text("Play").gameObject.AddComponent<PlayButton>();
		play._color = new Color(1, 1, 1, 1);
		play._overColor = new Color(1, 0.8f, 0, 1);
		Text("Title").gameObject.AddComponent<TextColor>()._color = new Color(1, 0.6f, 0, 1);
		new GameObject("Stars").AddComponent<Stars>();
		GameObject music = new GameObject("Music");
		music.AddComponent<DontDestroy>();
		// Started at build time, so the source reports playing before any Awake or Start runs.
		music.AddComponent<AudioSource>().Play();
	}
	
	private static void Level01 () {
		// Must come first, because the Find below needs the Sun that Level creates.
		Level("Final", true);
		GameObject.Find("Sun").GetComponent<Sun>()._firstLevel = true;
		Box("Selector", 0, 0.05f, 10, 0.1f, 0.1f, 0.1f, false).gameObject.AddComponent<Tracing>();
		new GameObject("BlobShadow");
		// A 2×1×2 pad at (20, 0.5, 10); a player at (20, 1, 10) overlaps it, since |1 − 0.5| = 0.5
		// is under (1 + 2) / 2 = 1.5.
		Spawn("Checkpoint", 20, false);
		Box("Ground", 0, -0.5f, 0, 100, 1, 100, false).gameObject.AddComponent<Tiling>();
		Box("Wall", 0, 5, -5, 10, 10, 1, false).gameObject.AddComponent<Tiling>();
		Box("DeathZone", -20, 1, 10, 4, 1, 4, true).gameObject.AddComponent<DeathTrigger>();
		
		// The 6×2×6 trigger starts on Node1 and spans x and z 27 to 33, so a player at (28, 1, 30)
		// is inside it.
		Scanner scanner = Box("Scanner", 30, 1, 30, 6, 2, 6, true).gameObject.AddComponent<Scanner>();
		scanner._moveSpeed = 5;
		scanner._nodes = new GameObject[] { Place("Node1", 30, 1, 30), Place("Node2", 35, 1, 30), Place("Node3", 35, 1, 35) };
		// Spans z 32.25 to 32.75; a player at (30, 1, 33) still overlaps the scanner box (3 <
		// 3.5), so only this slab lies between them.
		Box("ScanWall", 30, 1, 32.5f, 4, 2, 0.5f, false);
		
		Elevator elevator = Box("Elevator", -30, 0.5f, -30, 4, 1, 4, false).gameObject.AddComponent<Elevator>();
		// 4 units at speed 2 take 2 s, which is 100 frames of 0.02 s.
		elevator._offsetY = 4;
		elevator._speed = 2;
		elevator._pauseTime = 1;
		
		Portal portalA = Box("PortalA", -10, 1, 30, 2, 2, 2, true).gameObject.AddComponent<Portal>();
		Portal portalB = Box("PortalB", -20, 1, 30, 2, 2, 2, true).gameObject.AddComponent<Portal>();
		portalA._portalTo = portalB.gameObject;
		portalB._portalTo = portalA.gameObject;
		// Box has already given it a material named Block; the tests expect Crate once the level
		// has started.
		Collider block = Box("Block", -5, 0.5f, 30, 1, 1, 1, false);
		block.gameObject.AddComponent<Rigidbody>();
		Pushable pushable = block.gameObject.AddComponent<Pushable>();
		pushable._base = new Material { name = "Crate" };
		pushable._selected = new Material { name = "CrateSelected" };
		
		Collider goal = Box("Goal", 40, 1, 10, 2, 2, 2, true);
		goal.gameObject.AddComponent<AudioSource>();
		WinTrigger win = goal.gameObject.AddComponent<WinTrigger>();
		win._winFx = Place("WinFx", 0, -50, 0);
		win._winFx.AddComponent<ParticleSystem>();
		win._btnStyle = new GUIStyle();
		win._starTex = new Texture { name = "Star" };
		win._fadeTex = new Texture { name = "Fade" };
		
		GameObject sign = Place("Sign", 5, 2, 12);
		sign.AddComponent<TextMesh>();
		sign.AddComponent<Renderer>().material = new Material { name = "SignFont" };
		sign.AddComponent<GameTextColor>()._color = new Color(0.2f, 0.4f, 1, 1);
	}
	
	private static void Final () {
		// Makes no Stars; the final-screen tests read the menu's Stars object.
		Level("Menu", false);
		QuitButton quit = Text("Quit").gameObject.AddComponent<QuitButton>();
		quit._color = new Color(1, 0.6f, 0, 1);
		quit._starTex = new Texture { name = "Star" };
	}
	
	/// <summary>
	/// What every level holds: manager, attributes, sun, player, burn effect and the default spawn.
	/// </summary>
	private static void Level (string nextLevel, bool sunMove) {
		GameObject manager = new GameObject("Manager");
		manager.AddComponent<AudioSource>();
		manager.AddComponent<Manager>()._timerStyle = new GUIStyle();
		// Limits in seconds: in the tests a time floored to 30 earns three stars and 61 earns one.
		LevelAttributes attributes = new GameObject("LevelAttributes").AddComponent<LevelAttributes>();
		attributes._nextLevel = nextLevel;
		attributes._sunDefaultTime = 0.5f;
		attributes._sunMove = sunMove;
		attributes._timerThreeStar = 30;
		attributes._timerTwoStar = 60;
		GameObject sun = new GameObject("Sun");
		sun.AddComponent<Sunlight>();
		Sun sunScript = sun.AddComponent<Sun>();
		sunScript._speedBg = new Texture { name = "SpeedBg" };
		sunScript._speedFg = new Texture { name = "SpeedFg" };
		GameObject player = Place("Player", 0, 1, 10);
		player.transform.localScale = new Vector3(1, 2, 1);
		// Layer 2 makes every stub ray and linecast pass through the player.
		player.layer = 2;
		player.AddComponent<CharacterController>();
		player.AddComponent<ThirdPersonController>();
		Player playerScript = player.AddComponent<Player>();
		playerScript._hpBg = new Texture { name = "HpBg" };
		playerScript._hpFg = new Texture { name = "HpFg" };
		GameObject burn = new GameObject("Burn");
		burn.AddComponent<ParticleSystem>();
		burn.AddComponent<AudioSource>();
		// The default pad lies under the player's start, so the first trigger pass already finds
		// them overlapping.
		Spawn("Spawn", 0, true);
	}
	
	private static GameObject Place (string name, float x, float y, float z) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}
	
	/// <summary>
	/// A box collider; a solid one is also drawn, with a material named after it.
	/// </summary>
	private static Collider Box (string name, float x, float y, float z, float width, float height, float depth, bool trigger) {
		GameObject o = Place(name, x, y, z);
		// The scale is the size, because stub colliders are boxes sized by the scale: Ground at y
		// −0.5 with height 1 spans y −1 to 0.
		o.transform.localScale = new Vector3(width, height, depth);
		if(!trigger)
		{
			o.AddComponent<Renderer>().material = new Material { name = name };
		}
		Collider collider = o.AddComponent<Collider>();
		collider.isTrigger = trigger;
		return collider;
	}
	
	private static void Spawn (string name, float x, bool isDefault) {
		Collider pad = Box(name, x, 0.5f, 10, 2, 1, 2, true);
		pad.gameObject.AddComponent<ParticleSystem>();
		pad.gameObject.AddComponent<SpawnPoint>()._isDefault = isDefault;
	}
	
	private static GUIText Text (string name) {
		GUIText text = new GameObject(name).AddComponent<GUIText>();
		text.material = new Material { name = name + "Font" };
		return text;
	}
}
