// The host: does the engine's part. It builds each scene out of the project's scripts, as the
// editor's scenes would, loads "Intro" and drives the player loop from typed commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

var quit = false;
Application.quitting += () => quit = true;
Host.Load("Intro");
Console.WriteLine(Host.Describe());
string line;
while (!quit && (line = Console.ReadLine()) != null) {
	Host.Run(line);
	if (!quit) {
		Console.WriteLine(Host.Describe());
	}
}

public static class Host {
	static Host()
	{
		SceneManager.Register("Intro", () => {
			new GameObject("AdManager").AddComponent<admanager>();
			new GameObject("Intro").AddComponent<change_scene_script>();
		});
		SceneManager.Register("Splash", () => new GameObject("Splash").AddComponent<splash_to_main>());
		SceneManager.Register("Menu", () => new GameObject("Menu").AddComponent<mainmenu_script>().loading_screen = Make("loading_screen", false));
		SceneManager.Register("LevelSelection", () => {
			var selection = new GameObject("LevelSelection").AddComponent<Level_Selection_Script>();
			selection.Loading_Screen = Make("Loading_Screen", false);
			selection.level_lock = Eight("Lock_", true);
		});
		SceneManager.Register("Sniper_GamePlay", Gameplay);
	}

	static void Gameplay()
	{
		new GameObject("Levels_manager").AddComponent<Levels_manager>().levels = Eight("Level_", false);
		var player = Make("SniperPlayer", false);
		player.AddComponent<FPSInputControllerMobile>();
		player.AddComponent<Collider>();
		var ui = new GameObject("UI_Controller").AddComponent<UI_Controller>();
		ui.Objective_Panel = Make("Objective_Panel", true);
		var handler = new GameObject("level_handler").AddComponent<level_handler>();
		handler.SniperPlayer = ui.SniperPlayer = player;
		handler.Scout = Make("Scout", true);
		handler.Ranger = Make("Ranger", true);
		handler.Marine = Make("Marine", true);
		handler.SniperPlayer_SpawnPos = At("SniperPlayer_SpawnPos", 1);
		handler.Scout_SpawnPos = At("Scout_SpawnPos", 2);
		handler.Ranger_SpawnPos = At("Ranger_SpawnPos", 3);
		handler.Marine_SpawnPos = At("Marine_SpawnPos", 4);
		handler.Objective_Text = ui.Objective_Panel.AddComponent<Text>();
		handler.ObjText_value = "Shoot down the enemies";
		ui.pause_panel = Make("pause_panel", false);
		ui.loading_panel = Make("loading_panel", false);
		ui.level_complete_panel = Make("level_complete_panel", false);
		ui.level_fail_panel = Make("level_fail_panel", false);
		ui.mini_map = Make("mini_map", false);
		ui.UICamera = Make("UICamera", false);
		ui.Pause_button = Make("Pause_button", true);
		ui.Enemy_Counter = Make("Enemy_Counter", true);
		ui.EnemyCount_Text = ui.Enemy_Counter.AddComponent<Text>();
		ui.EnemyCounter = Enumerable.Range(1, 8).ToArray();
		// The enemy prefab is an asset, not an object of the scene.
		var enemy = new GameObject("Enemy");
		SceneManager.objects.Remove(enemy);
		At("Enemy_Spawner", 5).AddComponent<spawn_enemy>().enemy = enemy;
	}

	static GameObject Make(string name, bool active)
	{
		var made = new GameObject(name);
		made.SetActive(active);
		return made;
	}

	static GameObject[] Eight(string prefix, bool active) => Enumerable.Range(1, 8).Select(i => Make(prefix + i, active)).ToArray();

	static GameObject At(string name, float x)
	{
		var made = Make(name, true);
		made.transform.position = new Vector3(x, 0, x * 10);
		return made;
	}

	/// <summary>Loads a scene by name as the scripts do, at the end of a frame, and runs its first frame.</summary>
	public static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		SceneManager.Frame(0);
		SceneManager.Frame(0);
	}

	/// <summary>
	/// One typed command: a public method of a component in the scene (a tap on its button), with
	/// an int where it takes one; "wait N" seconds in frames of 0.1 s; "hit"; or "enter". A frame
	/// with no time passing follows, so that Update shows what the command changed.
	/// </summary>
	public static void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		var components = SceneManager.objects.SelectMany(o => o.components).ToList();
		if (words[0] == "wait" && words.Length == 2 && decimal.TryParse(words[1], out var seconds)) {
			for (var frame = 0; frame < seconds * 10; frame++) {
				SceneManager.Frame(0.1m);
			}
		} else if (line == "hit") {
			// The kit's damage code counts each enemy shot down.
			Constant.EnemyCount++;
		} else if (line == "enter") {
			foreach (var player in components.OfType<Collider>()) {
				foreach (var component in components) {
					SceneManager.Guard(() => component.GetType().GetMethod("OnTriggerEnter")?.Invoke(component, new object[] { player }));
				}
			}
		} else {
			var args = words.Skip(1).Select(word => int.TryParse(word, out var number) ? (object)number : word).ToArray();
			var types = args.Select(arg => arg.GetType()).ToArray();
			var tapped = components.Select(c => (component: c, method: c.GetType().GetMethod(words[0], types))).FirstOrDefault(t => t.method != null);
			if (tapped.method == null) {
				Console.WriteLine("Unknown command: " + line);
				return;
			}
			SceneManager.Guard(() => tapped.method.Invoke(tapped.component, args));
		}
		SceneManager.Frame(0);
	}

	/// <summary>The scene, its active objects in the order made, their texts and disabled behaviours.</summary>
	public static string Describe() => "[" + SceneManager.current + "]" + string.Concat(SceneManager.objects.Where(o => o.activeSelf)
		.Select(o => " " + o.name + string.Concat(o.components.Select(c => c is Text text ? " \"" + text.text + "\""
			: c is Behaviour behaviour && !behaviour.enabled ? " " + o.name + "/" + c.GetType().Name + ":off" : ""))))
		+ (Time.timeScale != 1 ? FormattableString.Invariant($" timeScale={Time.timeScale}") : "");
}
