// The start: with no engine here, this plays the engine's part. It makes each scene's objects,
// runs frames and takes typed commands from standard input, printing the log as it goes.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Host.Load(0);
Host.Frame();
for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";) {
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	var rest = line.Trim().Substring(words[0].Length).Trim();
	var target = words.Length > 1 ? Host.Find(words[1]) : null;
	switch (words[0]) {
		case "load": Application.LoadLevel(rest); Host.Frame(); break;
		case "frames": Host.Frames(int.Parse(words[1])); break;
		case "click": target.SendMessage(words[2], words.Length < 4 ? null : int.TryParse(words[3], out var n) ? n : words[3]); break;
		case "key": Input.axes[words[1]] = float.Parse(words[2]); break;
		case "mouse":
			Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
			Input.mouseButtonDown = words[3] == "down";
			Input.mouseButton = words[3] != "up";
			Input.mouseButtonUp = words[3] == "up";
			Host.Frame();
			break;
		case "activate": Host.Find(rest).SetActive(true); break;
		case "trigger": target.SendMessage("OnTriggerEnter", Host.Find(words[2]).AddComponent<Collider>()); break;
		case "turn": target.transform.localEulerAngles = new Vector3(0, float.Parse(words[2]), 0); break;
		case "show":
			var o = Host.Find(rest);
			Console.WriteLine(o == null ? "no " + rest : $"{o.name}: active {o.activeInHierarchy}, position {o.transform.position}, rotation {o.transform.localEulerAngles}, scale {o.transform.localScale}" +
				(o.GetComponent<Text>() != null ? ", text \"" + o.GetComponent<Text>().text + "\"" : ""));
			break;
		case "pref": Console.WriteLine(rest + " = " + (Host.prefs.TryGetValue(rest, out var v) ? v : "(none)")); break;
		case "gui": foreach (var d in Host.drawn) Console.WriteLine($"{d.texture?.name} at {d.rect} turned {d.rotation:0.#}"); break;
		default: Console.WriteLine("unknown command: " + words[0]); break;
	}
}
Host.Quit();

/// <summary>The scenes of the build list: builders that stand in for the engine's scene files.</summary>
public static class Scenes {
	public static void Register() {
		Host.scenes.Clear();
		foreach (var name in new[] { "MainMenu", "BusSelectionScene", "LevelSelectionScene" }) Host.scenes.Add((name, Menu));
		Host.scenes.Add(("ObjectiveScene", Objective));
		Host.scenes.Add(("Loading", Loading));
		for (int i = 1; i <= 10; i++) Host.scenes.Add(("Level" + i, Level));
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		var o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

	static void Menu() {
		var truck = Make("Animal_truck_2");
		Make("bus selectionPos", null, -20, 3, 0);
		Make("level selectionPos", null, 20, 3, 0);
		var buses = Make("Buses");
		for (int i = 1; i <= 3; i++) Make(i.ToString(), buses, -30, 0, i * 6 - 12);
		Add<AudioSource>("BgSound");
		var camera = Make("Main Camera", null, 0, 3, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<rotateAroundCamera>().target = truck.transform;

		var music = Make("Music");
		music.tag = "Music";
		music.AddComponent<AudioSource>();
		var menu = Make("MainMenuScript");
		menu.AddComponent<AudioSource>();
		var main = menu.AddComponent<MainMenuScript>();
		main.music = Host.Prefab(music);
		main.removeAdsButton = Make("RemoveAds");
		main.MainCamera = Make("MainCanvas");
		main.TruckCamera = Make("TruckCanvas");
		main.LevelCamera = Make("LevelCanvas");
		main.CameraMain = camera;

		var truckSelect = Make("CanvasTruckSelect");
		truckSelect.AddComponent<AudioSource>();
		var bus = truckSelect.AddComponent<BusSelectionScript>();
		bus.buses = buses;
		bus.rightButton = Make("RightButton", truckSelect);
		bus.leftButton = Make("LeftButton", truckSelect);
		bus.backButton = Make("BackButton", truckSelect);
		bus.unlockAllButton = Make("UnlockAllButton", truckSelect);
		bus.lockedImg = Make("LockedImg", truckSelect);
		bus.lockOnTruck = Make("LockOnTruck", truckSelect);
		bus.XPText = Add<Text>("XP", truckSelect);
		bus.costText = Add<Text>("Cost", truckSelect);
		bus.cost = new[] { 0, 5000, 10000 };
		bus.rateBg = Make("RateBg", truckSelect);
		bus.rateBg.SetActive(false);
		var tween = bus.rateBg.AddComponent<TweenScale>();
		tween.from = bus.rateBg.transform.localScale = Vector3.zero;
		tween.duration = 0.5f;

		var levelSelect = Make("CanvasLevelSelect");
		var levels = Make("Levels", levelSelect);
		for (int i = 1; i <= 10; i++) Make("Lock" + i, Make("Level" + i, levels));
		levelSelect.AddComponent<LevelSelectionScript>().watchAdsButton = Make("WatchAds", levelSelect);
	}

	static void Objective() {
		var objective = Make("Objective");
		objective.AddComponent<AudioSource>();
		Add<Text>("Objective Text", objective);
		var dialogs = Make("ObjectiveDialogs");
		for (int i = 1; i <= 10; i++) Make("Dialog" + i, dialogs);
		objective.AddComponent<ObjectiveScript>().objectiveDialogs = dialogs.transform;
	}

	static void Loading() {
		var loading = Add<LoadingScript>("Loading");
		loading.x = 200; loading.y = 400; loading.width = 400; loading.height = 20;
	}

	static void Level() {
		var bus = Make("Bus");
		bus.tag = "Bus";
		bus.AddComponent<CarController>();
		bus.AddComponent<Rotation>();
		Add<Camera>("hcamera");
		var map = Make("MapCamera", null, 0, 50, 0);
		map.AddComponent<Camera>();
		map.AddComponent<MapCameraScript>().bus = bus.transform;

		var complete = Make("GameComplete");
		complete.AddComponent<AudioSource>();
		var completeScript = complete.AddComponent<GameCompleteScript>();
		completeScript.objText = Add<Text>("CompleteObjective", complete);
		completeScript.xpText = Add<Text>("CompleteXP", complete);
		complete.SetActive(false);
		var fail = Make("GameFail");
		fail.AddComponent<AudioSource>();
		fail.AddComponent<GameFailScript>().objText = Add<Text>("FailObjective", fail);
		fail.SetActive(false);

		Add<destAnimation>("Destination");
		var trail = Host.Prefab(Make("Trail"));
		var worker = Add<MoveToPoints>("Worker");
		worker.locations = new List<Transform> { Make("Stop1", null, 10, 0, 0).transform, Make("Stop2", null, 10, 0, 10).transform };
		worker.trail = trail;
		Add<GrassColissionScript>("Grass");
		Add<GUITexture>("Logo").pixelInset = new Rect(10, 10, 100, 50);
		Host.Find("Logo").AddComponent<MultiresolutionObject>();
		Add<UnityAdsSample>("UnityAds");
		Add<GamePauseScript>("Pause");
	}
}
