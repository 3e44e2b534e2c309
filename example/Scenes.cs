// The game's scenes in build order, built in code as Unity would load them: objects, names, tags, components,
// hierarchy and inspector values that the scripts look up.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// The order here is the build order, so Application.levelCount is seven; "GamePlay" and
	/// "GamePlay2" both build the same Race scene, and "loadingPage" is built by CarChoice.
	/// </summary>
	public static void Register() {
		Engine.Scenes.Add(new KeyValuePair<string, Action>("splash", Splash));
		Engine.Scenes.Add(new KeyValuePair<string, Action>("logo", Logo));
		Engine.Scenes.Add(new KeyValuePair<string, Action>("menu", Menu));
		Engine.Scenes.Add(new KeyValuePair<string, Action>("loadingPage", CarChoice));
		Engine.Scenes.Add(new KeyValuePair<string, Action>("loading", Loading));
		Engine.Scenes.Add(new KeyValuePair<string, Action>("GamePlay", Race));
		Engine.Scenes.Add(new KeyValuePair<string, Action>("GamePlay2", Race));
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are offsets in the parent's space;
	/// under a UI root they are pixels, because the root's scale turns them into world units.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// An inactive object also hides all its children from GameObject.Find and from
	/// activeInHierarchy until it is activated again.
	/// </summary>
	static GameObject Hidden(GameObject go) {
		go.SetActive(false);
		return go;
	}

	static UILabel Label(string name, GameObject parent, string text, float x = 0, float y = 0) {
		var label = Make(name, parent, x, y).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	// A prefab: an object kept out of the scene, for Instantiate.
	static GameObject Prefab(string name) {
		var go = new GameObject(name);
		Engine.Objects.Remove(go);
		return go;
	}

	/// <summary>
	/// Makes a root object with no parent; sources made with enabled false show as "sound off" in
	/// Show.
	/// </summary>
	static AudioSource Audio(string name, bool enabled = true) {
		var source = Make(name).AddComponent<AudioSource>();
		source.enabled = enabled;
		return source;
	}

	/// <summary>
	/// Only y and z can be given; x is always 0.
	/// </summary>
	static GameObject MakeCamera(string name, GameObject parent = null, float y = 0, float z = 0, string tag = "Untagged") {
		var cam = Make(name, parent, 0, y, z, tag);
		cam.AddComponent<Camera>();
		return cam;
	}

	// NGUI's UI root: pixel coordinates, scaled so the screen's height is two world units, seen by an orthographic camera.
	static GameObject UIRoot(out Camera uiCamera) {
		var root = Make("UI Root");
		// For example, with Screen.height 720 the scale is 2/720, so a child at y 360 lies one
		// world unit up, which is the top edge of the UI camera's view.
		root.transform.localScale = new Vector3(2f / Screen.height, 2f / Screen.height, 2f / Screen.height);
		var cam = MakeCamera("UICamera", root);
		cam.AddComponent<UICamera>();
		// The Camera component is handed back for Race to give to rotateSteer; Menu and CarChoice
		// ignore it.
		uiCamera = cam.GetComponent<Camera>();
		return root;
	}

	/// <summary>
	/// A root object with a Collider on the ground plane, at height 0; used for the cars and for
	/// the trigger zones.
	/// </summary>
	static GameObject Body(string name, float x, float z, string tag) {
		var go = Make(name, null, x, 0, z, tag);
		go.AddComponent<Collider>();
		return go;
	}

	static void Splash() {
		// Leads to "logo"; SplashTime keeps TimedScript's own default here, whereas Loading sets
		// it to 0.
		Make("splash").AddComponent<TimedScript>().SceneName = "logo";
	}

	static void Logo() {
		// Tagged MainCamera so that Camera.main finds it.
		var cam = MakeCamera("Main Camera", null, 0, -10, "MainCamera");
		cam.AddComponent<AudioListener>();
		cam.AddComponent<GUILayer>();
		Make("splashScreen").AddComponent<SplashScreen>().levelToLoad = "menu";
	}

	static void Menu() {
		Camera ui;
		var root = UIRoot(out ui);
		var buttons = Make("buttons", root);
		// img1 serves both as AppIconCode's image and as mainItemMovement's helpBtn.
		var icon = Make("img1", buttons, -550, 300);
		icon.AddComponent<UITexture>();
		var exitBtn = Make("exitBtn", buttons, 550, 300);
		exitBtn.AddComponent<UIAnimation>();
		// The three panels start hidden; menupage and exitApp receive them as fields to show and
		// hide.
		var choose = Hidden(Make("choosePanel", root));
		var options = Hidden(Make("optionPanel", root));
		var popup = Hidden(Make("exitPopup", root));
		var menu = Make("menu").AddComponent<menupage>();
		// These three buttons start at x 1214, 1225 and -1800, outside the visible area of ±640 by
		// ±360 pixels.
		menu.startgameBtn = Make("startgame", buttons, 1214.4f, -47.94f);
		menu.optionBtn = Make("option", buttons, 1225.3f, -516.2f);
		menu.moregameBtn = Make("moregames", buttons, -1800f, -287.5f);
		menu.modeWheelBtn = Make("wheel", choose, -200);
		menu.modeAcciBtn = Make("Acci", choose, 200);
		menu.backBtnchoose = Make("backBtn", choose, -550, 300);
		// "moregames" is used three times, under buttons, choosePanel and optionPanel; Find by the
		// plain name returns the first active one, so a path such as "choosePanel/moregames" picks
		// a particular one.
		menu.moreGames = Make("moregames", choose, 0, -300);
		menu.soundBtn = Make("soundBtn", options, -200);
		menu.musicBtn = Make("musicBtn", options, 200);
		// Each toggle gets two label children, reachable as "soundBtn/on" and "soundBtn/off".
		foreach (var toggle in new[] { menu.soundBtn, menu.musicBtn }) {
			Label("on", toggle, "ON");
			Label("off", toggle, "OFF");
		}
		menu.backBtnOp = Make("backBtn", options, -550, 300);
		menu.moreGames2 = Make("moregames", options, 0, -300);
		menu.choosePnl = choose;
		menu.pausePnl = options;
		// bgSnd is a root object, so hiding a panel never hides it.
		menu.bgSnd = Audio("music").gameObject;
		// exitApp, mainItemMovement and AppIconCode sit on the same "menu" object as menupage, so
		// a message sent to "menu" reaches all four.
		var exit = menu.gameObject.AddComponent<exitApp>();
		exit.exitBtn = exitBtn;
		exit.btnPnl = buttons;
		exit.exitPop = popup;
		exit.yesBtn = Make("yesBtn", popup, -100);
		exit.noBtn = Make("noBtn", popup, 100);
		var moves = menu.gameObject.AddComponent<mainItemMovement>();
		moves.playBtn = menu.startgameBtn;
		moves.settingBtn = menu.optionBtn;
		moves.moregamesBtn = menu.moregameBtn;
		moves.helpBtn = icon;
		moves.exitBtn = exitBtn;
		menu.gameObject.AddComponent<AppIconCode>().img = icon;
	}

	static void CarChoice() {
		Camera ui;
		var root = UIRoot(out ui);
		var cars = Make("cars");
		Make("ferrari", cars);
		// houdu sits 4.11 units to the right of ferrari inside the "cars" container that ChooseCar
		// receives.
		Make("houdu", cars, 4.11f);
		var choice = Make("chooseCar").AddComponent<ChooseCar>();
		choice.container = cars;
		choice.left = Make("left", root, -500);
		choice.right = Make("right", root, 500);
		choice.play = Make("Play", root, 0, -300);
		choice.back = Make("back", root, -550, 300);
	}

	static void Loading() {
		var loader = Make("loading").AddComponent<TimedScript>();
		// SplashTime is set to 0, and the scene that follows is always "GamePlay", never
		// "GamePlay2".
		loader.SplashTime = 0;
		loader.SceneName = "GamePlay";
	}

	static void Race() {
		Camera ui;
		var root = UIRoot(out ui);
		var hud = Make("HUD", root);
		var pause = Hidden(Make("pausePanel", root));
		var over = Hidden(Make("GameOverPanel", root));
		// finishPanel and crashPanel each have their own inactive flag, so activating
		// GameOverPanel alone still leaves both hidden.
		var finish = Hidden(Make("finishPanel", over));
		var crash = Hidden(Make("crashPanel", over));
		var race = Make("GameManager").AddComponent<NewBehaviourScript1>();
		race.mainScreenPanel = hud;
		race.pausePanel = pause;
		race.GameOverPanel = over;
		race.finishPanel = finish;
		race.crashPanel = crash;
		// The HUD labels start with placeholder text: "0 Km/h", a top speed of 80 and 300 on the
		// timer.
		race._speed = Label("speed", hud, "0 Km/h", 500, 320);
		race._topSpeedLabel = Label("topSpeed", hud, "80", 500, 280);
		race.lapstxt = Label("laps", hud, "", -500, 320);
		race._timerLeft = Label("timer", hud, "300", 0, 320);
		race.popup = Label("wrongWay", hud, "WRONG WAY").gameObject;
		race.pauseBtn = Make("PauseBtn", hud, 580, 200);
		race.PlayBtn = Make("PlayBtn", hud, 580, 120);
		race.cameraBtn = Make("cameraBtn", hud, 580, 40);
		// SoundOn and SoundOff share one spot on the HUD.
		race.soundonBtn = Make("SoundOn", hud, 580, -40);
		race.soundoffBtn = Make("SoundOff", hud, 580, -40);
		race.leftBtn = Make("leftBtn", hud, -550, -250);
		race.rightBtn = Make("rightBtn", hud, -400, -250);
		race.stearing = Make("wheel", hud, -450, -200);
		var wheel = race.stearing.AddComponent<rotateSteer>();
		// rotateSteer receives the UI camera, and wheelAngleMax is set to 180.
		wheel.camera = ui;
		wheel.wheelAngleMax = 180;
		race.resume = Make("resume", pause, 0, 100);
		race.restart = Make("restart", pause);
		race.mainmenu = Make("mainmenu", pause, 0, -100);
		// "MoreGBtn" names three objects, under pausePanel, finishPanel and crashPanel, so
		// commands need paths to tell them apart.
		race.MoreGames = Make("MoreGBtn", pause, 0, -200);
		race.ReloadBtn = Make("reloadBtn", over, 0, -250);
		race.Coins = Label("position", finish, "", 0, 150);
		race.BestTime = Label("time", finish, "", 0, 100);
		race._timeLeftLabel = Label("timeLeft", finish, "", 0, 50);
		race._damageLabel = Label("damage", finish, "", 0, 0);
		race.mainmenu2 = Make("nextBtn", finish, 200, -150);
		race.MainMenuBtn = Make("mainmenuBtn", finish, -200, -150);
		race.moreGamesBtn2 = Make("MoreGBtn", finish, 0, -150);
		race.Restart = Make("reset", crash, -200, -150);
		race.moreGamePause = Make("MoreGBtn", crash, 0, -150);
		race.musicBg = Audio("raceMusic").gameObject;
		race.gameOver = Audio("gameOverSound", false).gameObject;

		// backCam is tagged MainCamera, so Camera.main returns it while it is active; zoneCam
		// carries no tag.
		var backCam = MakeCamera("backCam", null, 3, -8, "MainCamera");
		var player = Body("Player", 0, 0, "Player");
		// CarControllerV2 and SmartAICar2_3 skip FixedUpdate while isKinematic is true, so no car
		// moves until a script clears it.
		player.AddComponent<Rigidbody>().isKinematic = true;
		player.AddComponent<CarControllerV2>();
		var damageBar = Make("damageBar", hud, -500, 280);
		damageBar.AddComponent<UISlider>();
		// CarDamage receives the damage bar's object, which carries the UISlider, and not the
		// slider itself.
		player.AddComponent<CarDamage>()._damageBar = damageBar;
		player.AddComponent<Auto_reset>();
		race.car = player;
		// The model children carry the same names as the cars in CarChoice.
		race._ferrari = Make("ferrari", player);
		race._houdu = Make("houdu", player);
		MakeCamera("frontCam", player, 1, 1);
		var rider = Make("rider", player, 0, 1);
		rider.AddComponent<Animation>();
		// MotorAnimation sits on its own root object and reaches the rider through its player
		// transform; its clips are named idle, left and right.
		var motor = Make("riderAnimation").AddComponent<MotorAnimation>();
		motor.player = rider.transform;
		motor.animations = new MotorAnimation.Animations { idel = new AnimationClip { name = "idle" }, left = new AnimationClip { name = "left" }, right = new AnimationClip { name = "right" } };

		// All four cars share the same four position labels.
		var positions = new[] { Label("pos", hud, "", -500, 200), Label("pos1", hud, "", -500, 170), Label("pos2", hud, "", -500, 140), Label("pos3", hud, "", -500, 110) };
		// The AI cars are stored in race.car1 to car3 inside the array initialiser; they start at
		// x -3 and x 3 beside the player and at z -5 behind it.
		var cars = new[] { player, race.car1 = Body("car1", -3, 0, "AICar"), race.car2 = Body("car2", 3, 0, "AICar"), race.car3 = Body("car3", 0, -5, "AICar") };
		foreach (var car in cars) {
			if (car != player) {
				car.AddComponent<Rigidbody>().isKinematic = true;
				car.AddComponent<SmartAICar2_3>();
			}
			// Each car gets a child such as "PlayerCollider" that carries the car's tag, its own
			// Collider and a MyCurrentPos.
			var collider = Make(car.name + "Collider", car, 0, 0, 0, car.tag);
			collider.AddComponent<Collider>();
			var ranks = collider.AddComponent<MyCurrentPos>();
			ranks._posLevel = positions[0];
			ranks._posLevelbot1 = positions[1];
			ranks._posLevelbot2 = positions[2];
			ranks._posLevelbot3 = positions[3];
		}

		var countdown = Make("countdown").AddComponent<RaceCountDown>();
		countdown.gameObject.AddComponent<AudioSource>();
		countdown.lblCount = Label("count", hud, "");
		// Four clips, in the order three, two, one, go, for the countdown's AudioSource.
		countdown.raceClips = new[] { new AudioClip { name = "three" }, new AudioClip { name = "two" }, new AudioClip { name = "one" }, new AudioClip { name = "go" } };
		Make("raceTimer").AddComponent<TimerScript>()._timerText = Label("raceTime", hud, "", 0, 280);
		Make("patterns").AddComponent<PatterCheck>();
		// The start line is tagged "Start" and shares race.lapstxt, so lap counts appear on the
		// HUD label.
		Body("startLine", 0, 2, "Start").AddComponent<gamefinishScripts>().lapstxt = race.lapstxt;
		Body("wrongWayZone", 0, 100, "Untagged").AddComponent<cube3>();
		var zone = Body("cameraZone", 0, 200, "Untagged").AddComponent<SwitchCamera>();
		zone.cameramain = backCam;
		// The second camera starts hidden, at y 10 and z 200.
		zone.camera2 = Hidden(MakeCamera("zoneCam", null, 10, 200));
		var coin = Body("coin", 0, 50, "Untagged");
		coin.AddComponent<Renderer>();
		// Each pickup has a Renderer, and its effect is a prefab that is kept out of the scene.
		coin.AddComponent<CoinGet>().effect = Prefab("coinEffect");
		var bonus = Body("timeBonus", 0, 60, "Untagged");
		bonus.AddComponent<Renderer>();
		bonus.AddComponent<TimeGet>().effect = Prefab("timeEffect");
		// The wall, tagged "Boundary", makes sparks from a prefab; "bound" has only its tag and a
		// Collider.
		Body("wall", 5, 30, "Boundary").AddComponent<GenrateSprakes>().sparks = Prefab("sparks");
		Body("bound", -5, 30, "bound");
	}
}
