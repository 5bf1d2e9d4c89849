// The start: it plays the host's part, as Unity would, and no more. Scene.Load builds what the game's scene file
// holds from the project's own scripts; Main reads a player's input, one command a line, steps the frames and
// prints what is on screen after each.
using System;
using System.Linq;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Every command steps frames of this length. At Time.timeScale 1, 60 frames are one second of
	/// game time, so a wait of 30 is 0.5 s.
	/// </summary>
	const float FrameTime = 1 / 60f;
	static readonly string[] Screens = { "MainMenu", "CharacterSelection", "Hud", "Pause", "GameOver" };
	/// <summary>
	/// Status counts live objects by these names. The prefabs sit under the inactive Prefabs holder
	/// and are never counted, so only copies count, and they keep the prefab's name.
	/// </summary>
	static readonly string[] Copies = { "Enemy", "EnemyBullet", "Bullet", "Seeker", "Missile" };

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent when there
	/// is one.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		var made = new GameObject(name);
		made.transform.parent = parent?.transform;
		made.transform.localPosition = new Vector3(x, y, z);
		made.SetActive(active);
		return made;
	}

	// A prefab lies under an inactive holder, so it stays out of play; its copies play.
	static GameObject Shot(GameObject prefabs, string name, float speed, int lifetime)
	{
		var shot = Make(name, prefabs).AddComponent<EnemyBulletController>();
		shot.speed = speed;
		shot.lifetime = lifetime;
		return shot.gameObject;
	}

	// Builds the scene and plays its first frame.
	public static void Load()
	{
		// Reset empties the object, invoke and destroy lists and sets time to 0, so each test can
		// call Load again for a fresh scene.
		Engine.Reset();
		var prefabs = Make("Prefabs", active: false);
		var enemy = Make("Enemy", prefabs).AddComponent<EnemyController>();
		enemy.EnemyBullet = Shot(prefabs, "EnemyBullet", 3, 2).transform;
		// Pos points at the enemy's own transform. A copy redirects fields that point at the
		// original's own parts, so each enemy's Pos is its own transform. EnemyBullet lies outside
		// the enemy, so it stays the shared prefab.
		enemy.Pos = enemy.transform;
		var missile = Shot(prefabs, "Missile", 6, 6).transform;
		missile.rotation = Quaternion.Euler(new Vector3(0, 180, 0));

		var camera = Make("Main Camera", null, 0, 1.668984f, -13.2f);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraScript>().guiContainer = Make("GUI");

		var manager = Make("GameManager");
		var game = manager.AddComponent<GameManager>();
		manager.AddComponent<AdsManager>();
		// Every screen starts inactive; GameManager.Start, run in Load's first frame, opens the
		// main menu.
		game.MainMenuScreen = Make("MainMenu", active: false);
		var menu = game.MainMenuScreen.AddComponent<MainMenuController>();
		menu.soundBtnOn = Make("SoundOn", game.MainMenuScreen);
		menu.soundBtnOff = Make("SoundOff", game.MainMenuScreen);
		menu.musicBtnOn = Make("MusicOn", game.MainMenuScreen);
		menu.musicBtnOff = Make("MusicOff", game.MainMenuScreen);
		menu.removeAds = Make("RemoveAds", game.MainMenuScreen);
		Make("Car", game.MainMenuScreen).AddComponent<CarSpinController>();
		Make("Jet", game.MainMenuScreen).AddComponent<JetSpinController>();
		game.CharacterSelectionScreen = Make("CharacterSelection", active: false);
		var selection = game.CharacterSelectionScreen.AddComponent<CharacterSelection>();
		selection.Jet1 = Make("Jet1", game.CharacterSelectionScreen);
		// Jet2 and Jet3 start 3000 to the right; the selection arrows slide all three jets by
		// 3000.
		selection.Jet2 = Make("Jet2", game.CharacterSelectionScreen, 3000);
		selection.Jet3 = Make("Jet3", game.CharacterSelectionScreen, 3000);
		selection.rigthArrowButton = Make("RightArrow", game.CharacterSelectionScreen);
		selection.leftArrowButton = Make("LeftArrow", game.CharacterSelectionScreen);
		game.HudScreen = Make("Hud", active: false);
		game.PauseScreen = Make("Pause", active: false);
		game.PauseScreen.AddComponent<PauseScreenController>();
		game.GameOverScreen = Make("GameOver", active: false);
		game.GameOverScreen.AddComponent<GameOverController>();

		game.TerrainObj = Make("Terrain", active: false);
		Make("Ground1", game.TerrainObj).AddComponent<Mover>().valuez = 60;
		Make("Ground2", game.TerrainObj, 0, 0, 60).AddComponent<Mover>().valuez = 60;
		var bullet = Shot(prefabs, "Bullet", 8, 2);
		var seeker = Shot(prefabs, "Seeker", 6, 3).transform;
		game.Players = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Every jet starts inactive at (0, 1, -10). GameStart activates only
			// Players[CurrentSelectedjet], and the Player tag lets Jet() find whichever one is
			// live.
			var jet = Make("PlayerJet" + (i + 1), null, 0, 1, -10, false);
			jet.tag = "Player";
			var player = jet.AddComponent<PlayerController>();
			player.movementUp = 1;
			player.RightGunPos = Make("RightGun", jet, 0.3f, 0, 0.5f).transform;
			player.LeftGunPos = Make("LeftGun", jet, -0.3f, 0, 0.5f).transform;
			player.Bullet = bullet;
			player.Seeker = seeker;
			game.Players[i] = jet;
		}
		game.StartMissilePoints = 3;

		var enemies = Make("EnemyGenerator");
		game.EnemySpawner = enemies.AddComponent<EnemyGenerator>();
		game.EnemySpawner.positions = new[] { Make("SpawnLeft", enemies, -0.6f, 1, -8).transform, Make("SpawnRight", enemies, 0.6f, 1, -8).transform };
		game.EnemySpawner.enemyprefeb = new[] { enemy.transform };
		game.MissileSpawner = Make("MissileGenerator", null, 0, 0, 20).AddComponent<MissileGenerator>();
		game.MissileSpawner.Missile = missile;
		// This frame wakes the active objects, runs every Start and then one Update, so the menu
		// is open and Time.time is 1/60 when Load returns.
		Engine.Frame(FrameTime);
	}

	/// <summary>
	/// Only live objects match, so inactive screens, prefabs and children of inactive parents are
	/// skipped. The first match in creation order wins.
	/// </summary>
	static GameObject Find(string name) => Engine.Scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

	static GameObject Jet() => Engine.Scene.FirstOrDefault(o => o.tag == "Player" && o.activeInHierarchy);

	/// <summary>
	/// hold(true) comes before the first frame and hold(false) after the last, so the input lasts
	/// exactly count frames. A count of 0 presses and releases with no frame between, so nothing
	/// sees it. A negative or non-numeric count does nothing and returns false.
	/// </summary>
	static bool Frames(string count, Action<bool> hold)
	{
		if (!int.TryParse(count, out int frames) || frames < 0)
			return false;
		hold(true);
		for (int i = 0; i < frames; i++)
			Engine.Frame(FrameTime);
		hold(false);
		return true;
	}

	// Runs one command; answers with what is on screen, or with why it could not.
	public static string Run(string line)
	{
		// Empty entries are dropped, so extra spaces do no harm. The case is chosen by word count
		// and first word; for example, "key Space 48" is three words and runs the key command.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.FirstOrDefault(), name = words.ElementAtOrDefault(1);
		switch (words.Length)
		{
			case 2 when command == "wait":
				if (!Frames(name, _ => { }))
					return "not a frame count: " + name;
				break;
			case 3 when command == "key":
				// Enum.TryParse also takes numbers, so 3 parses as W. A value such as 99 also
				// parses but is not a defined key, so IsDefined rejects it.
				if (!Enum.TryParse(name, out KeyCode key) || !Enum.IsDefined(key))
					return "no such key: " + name;
				if (!Frames(words[2], held => { if (held) Input.held.Add(key.ToString()); else Input.held.Remove(key.ToString()); }))
					return "not a frame count: " + words[2];
				break;
			case 4 when command == "axis":
				if (name != "Horizontal" && name != "Vertical")
					return "no such axis: " + name;
				// If the value does not parse, the short-circuit skips Frames. On release the axis
				// is set back to 0, not removed.
				if (!float.TryParse(words[2], out float value) || !Frames(words[3], held => Input.axes[name] = held ? value : 0))
					return "not an axis value and frame count: " + words[2] + " " + words[3];
				break;
			case 3 when command == "click":
				// Finds the first live object of that name and every script on it with a public,
				// parameterless method of that name. It calls each one, then plays one frame.
				var buttons = Find(name)?.GetComponents<MonoBehaviour>().Select(b => (b, method: b.GetType().GetMethod(words[2], Type.EmptyTypes))).Where(p => p.method != null).ToList();
				if (buttons == null || buttons.Count == 0)
					return "no live " + name + " with a button " + words[2];
				foreach (var (button, method) in buttons)
					method.Invoke(button, null);
				Engine.Frame(FrameTime);
				break;
			case 2 when command == "hit":
				GameObject target = Find(name), jet = Jet();
				if (target == null || jet == null)
					return target == null ? "nothing live is called " + name : "no jet in play";
				// Each side is told it hit the other, target first; then one frame plays.
				Engine.Send(target, "OnCollisionEnter", new Collision { gameObject = jet });
				Engine.Send(jet, "OnCollisionEnter", new Collision { gameObject = target });
				Engine.Frame(FrameTime);
				break;
			default:
				return "not a command: " + line;
		}
		return Status();
	}

	public static string Status()
	{
		var jet = Jet();
		var camera = Camera.main.transform;
		// After Load this begins t=0.02s, since Time.time is 1/60 s. Each Copies name is followed
		// by its live count, for example Enemy 0.
		return $"t={Time.time:0.00}s | screens: {string.Join(" ", Screens.Where(s => Find(s) != null))}"
			+ $" | jet: {(jet == null ? "none" : jet.name + " " + jet.transform.position)} | camera: {camera.position}"
			+ " | " + string.Join(", ", Copies.Select(c => c + " " + Engine.Scene.Count(o => o.name == c && o.activeInHierarchy)))
			+ $" | MissilePoints {GameManager.Instance.MissilePoints} | timeScale {Time.timeScale}";
	}

	public static void Main()
	{
		// Load plays one frame; after that, each input line gets one answer line until input ends.
		Load();
		Console.WriteLine(Status());
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(Run(line));
	}
}
