// One test a job of shared/JOBS.md, each played through the example's scenes with the commands a player types,
// then the rules and error paths those jobs rest on. The engine's state is shared, so the tests run one at a time.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	readonly StringWriter log = new StringWriter();

	public GameTests() {
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "racing-test-prefs.txt"));
		Environment.SetEnvironmentVariable("WWW_HOST", "127.0.0.1:" + FreePort());
		PlayerPrefs.DeleteAll();
		Console.SetOut(log);
		Game.Boot();
	}

	static void Do(params string[] commands) { foreach (var c in commands) Game.Run(c); }
	static GameObject Find(string name) { return GameObject.Find(name); }
	static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }
	static float X(string name) { return Find(name).transform.position.x; }
	static void ToMenu() { Do("wait 13"); }
	static NewBehaviourScript1 Race() { return Find("GameManager").GetComponent<NewBehaviourScript1>(); }
	static void ToRace(string mode = "wheel") { Do("wait 13", "click startgame", "click " + mode, "wait 0.04", "click Play", "wait 0.06"); }
	static void ToGo(string mode = "wheel") { ToRace(mode); Do("wait 4.1"); }

	static int FreePort() {
		var socket = new TcpListener(IPAddress.Loopback, 0);
		socket.Start();
		int port = ((IPEndPoint)socket.LocalEndpoint).Port;
		socket.Stop();
		return port;
	}

	// Serves the stand-in ad server's files on 127.0.0.1, the entry list replaced by list when given (null: no list).
	static HttpListener AdServer(string list = "") {
		var ads = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(ads, "stubs", "ads"))) ads = Path.GetDirectoryName(ads.TrimEnd('/'));
		ads = Path.Combine(ads, "stubs", "ads");
		var host = Environment.GetEnvironmentVariable("WWW_HOST");
		var server = new HttpListener();
		server.Prefixes.Add("http://" + host + "/");
		server.Start();
		Task.Run(() => {
			while (server.IsListening) {
				var context = server.GetContext();
				var file = Path.Combine(ads, context.Request.Url.AbsolutePath.TrimStart('/'));
				var body = file.EndsWith("xml.php") && list != "" ? (list == null ? null : Encoding.UTF8.GetBytes(list)) : File.Exists(file) ? File.ReadAllBytes(file) : null;
				if (body == null) context.Response.StatusCode = 404; else context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		});
		return server;
	}

	[Fact]
	public void FirstLaunchSavesTheSettingsAndLoadsTheLogoAfterSplashTime() {
		Do("wait five", "wait 5");
		Assert.Contains("not a number: wait five", log.ToString());
		Assert.Equal("splash", Application.loadedLevelName);
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "level", "snd", "music", "vib" }.Select(PlayerPrefs.GetInt));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Do("wait 0.04");
		Assert.Equal("logo", Application.loadedLevelName);

		PlayerPrefs.SetInt("level", 3);
		PlayerPrefs.SetInt("snd", 0);
		Game.Boot();
		Do("wait 0.02");
		Assert.Equal(3, PlayerPrefs.GetInt("level"));
		Assert.Equal(0, PlayerPrefs.GetInt("snd"));
	}

	[Fact]
	public void LogoFadesInLoadsTheMenuAndGoesWithItsOldCamera() {
		Do("wait 5.04");
		Assert.Equal("welvinor800", Find("splashScreen").GetComponent<SplashScreen>().splashLogo.name);
		Do("wait 3.4");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.NotNull(Find("splashScreen").GetComponent<SplashScreen>());
		Assert.Null(Find("Main Camera").GetComponent<AudioListener>());
		Assert.Null(Find("Main Camera").GetComponent<GUILayer>());
		Do("wait 4");
		Assert.Null(Find("Main Camera"));
		Assert.Null(Find("splashScreen").GetComponent<SplashScreen>());
	}

	[Theory]
	[InlineData(320, "welvinor320")]
	[InlineData(1600, "welvinor1280")]
	[InlineData(2049, "welvinor2048")]
	public void SplashLogoFollowsTheScreenWidth(int width, string logo) {
		Screen.width = width;
		Engine.Load("logo");
		Do("wait 0.02");
		Screen.width = 1280;
		Assert.Equal(logo, Find("splashScreen").GetComponent<SplashScreen>().splashLogo.name);
	}

	[Fact]
	public void SplashWaitsForStartSplashAndInputThenFadesOutBeforeLoading() {
		Engine.Load("logo");
		var splash = Find("splashScreen").GetComponent<SplashScreen>();
		splash.splashType = SplashScreen.SplashType.FadeOutThenLoadNextLevel;
		splash.startAutomatically = false;
		splash.waitForInput = true;
		Do("wait 5");
		splash.StartSplash();
		Do("wait 5");
		Assert.Equal("logo", Application.loadedLevelName);
		Do("key Space", "wait 3");
		Assert.Equal("logo", Application.loadedLevelName);
		Do("wait 0.5");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Null(Find("splashScreen"));
	}

	[Fact]
	public void SplashWithoutALevelToLoadWarns() {
		Engine.Load("logo");
		Find("splashScreen").GetComponent<SplashScreen>().levelToLoad = "";
		Do("wait 8");
		Assert.Contains("Warning: Invalid levelToLoad value.", log.ToString());
		Assert.Equal("logo", Application.loadedLevelName);
	}

	[Fact]
	public void MenuSlidesInOpensPanelsTogglesSoundAndMusicAndStartsAMode() {
		ToMenu();
		Assert.Equal(-1.3f, X("startgame"), 3);
		Assert.Equal(-1.3f, X("moregames"), 3);
		Do("click option", "click soundBtn", "click musicBtn", "wait 0.02");
		Assert.Equal(0, PlayerPrefs.GetInt("snd") + PlayerPrefs.GetInt("music"));
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Find("music").GetComponent<AudioSource>().enabled);
		Assert.True(Find("soundBtn/off").GetComponent<UILabel>().enabled);
		Assert.False(Find("musicBtn/on").GetComponent<UILabel>().enabled);
		Do("click soundBtn", "wait 0.02");
		Assert.Equal(1, AudioListener.volume);
		Do("click backBtn", "wait 0.1");
		Assert.Null(Find("optionPanel"));
		Assert.True(X("startgame") > 0);
		Do("wait 1");
		Assert.Equal(-1.3f, X("startgame"), 3);
		Do("click moregames", "click startgame", "click Acci", "wait 0.02");
		Assert.Contains("OpenURL market://search?q=pub:Example+Studio", log.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("gameMode"));
		Assert.Equal("loadingPage", Application.loadedLevelName);
	}

	[Fact]
	public void ExitAsksFirstFromTheButtonAndTheBackKey() {
		ToMenu();
		Do("key Escape");
		Assert.NotNull(Find("exitPopup"));
		Assert.Null(Find("buttons"));
		Do("click noBtn", "click exitBtn");
		Assert.NotNull(Find("exitPopup"));
		Do("click yesBtn");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void IconShowsARandomEntryAndOpensItsStorePage() {
		using (AdServer()) {
			ToMenu();
			var icon = Find("img1").GetComponent<UITexture>().mainTexture;
			var package = icon.width == 64 ? "com.example.racingfever" : "com.example.bikestunts";
			Do("click img1");
			Assert.Contains("OpenURL market://details?id=" + package, log.ToString());
		}
	}

	[Theory]
	[InlineData("com.example.racingfever|com.example.bikestunts", "WWW Error: unexpected entry format")]
	[InlineData("1racing###http://ads.example/icons/racer.png", "WWW Error: invalid package name")]
	[InlineData(null, "WWW Error: 404 Not Found")]
	[InlineData("com.example.gone###http://ads.example/icons/gone.png", "")]
	public void IconShowsNothingForABadEntryOrAFailedDownload(string list, string error) {
		using (AdServer(list)) {
			ToMenu();
			Assert.Contains(error, log.ToString());
			var icon = Find("img1");
			Assert.True(icon == null || icon.GetComponent<UITexture>().mainTexture == null);
			Assert.Equal(error == "", icon == null);
		}
	}

	[Fact]
	public void CarChoiceSlidesBetweenTheCarsAndSavesTheChoice() {
		Do("wait 13", "click startgame", "click wheel", "wait 0.04", "click back", "wait 0.04");
		Assert.Equal("menu", Application.loadedLevelName);
		Do("click startgame", "click wheel", "wait 0.04", "click right", "wait 0.2");
		Assert.Equal(-4.11f, Find("cars").transform.localPosition.x, 3);
		Assert.Null(Find("right"));
		Do("click left", "wait 0.2");
		Assert.Equal(0, Find("cars").transform.localPosition.x, 3);
		Assert.Null(Find("left"));
		Do("click right", "click Play", "wait 0.02");
		Assert.Equal(2, PlayerPrefs.GetInt("car"));
		Assert.Equal("loading", Application.loadedLevelName);
		Do("wait 0.02");
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, 1, "wheel", "ferrari")]
	[InlineData(1, 2, null, "houdu")]
	[InlineData(2, 1, "leftBtn", "ferrari")]
	public void RaceSetUpShowsTheCarAndTheControlsOfTheMode(int mode, int car, string control, string model) {
		PlayerPrefs.SetInt("gameMode", mode);
		PlayerPrefs.SetInt("car", car);
		PlayerPrefs.SetInt("snd", 0);
		Engine.Load("GamePlay");
		Do("wait 0.02");
		Assert.Equal(new[] { control == "wheel", control == "leftBtn", control == "leftBtn" }, new[] { "wheel", "leftBtn", "rightBtn" }.Select(n => Find(n) != null));
		Assert.NotNull(Find("Player/" + model));
		Assert.Null(Find("Player/" + (model == "ferrari" ? "houdu" : "ferrari")));
		Assert.Equal("0/3", Text("laps"));
		Assert.Equal("299", Text("timer"));
		Assert.NotNull(Find("SoundOff"));
		Assert.Equal(0, AudioListener.volume);
		foreach (var ai in new[] { "car1", "car2", "car3" })
			Assert.InRange(Find(ai).GetComponent<SmartAICar2_3>().maxSpeed, 30, 139);
	}

	[Fact]
	public void CountdownReleasesTheCarsAtGo() {
		ToRace();
		Do("wait 1.1");
		Assert.Equal("3", Text("count"));
		Do("wait 2");
		Assert.Equal("1", Text("count"));
		Assert.True(Find("Player").GetComponent<Rigidbody>().isKinematic);
		Do("wait 1");
		Assert.Equal("Go", Text("count"));
		Assert.All(new[] { "Player", "car1", "car2", "car3" }, n => Assert.False(Find(n).GetComponent<Rigidbody>().isKinematic));
		Assert.Equal(new[] { "three", "two", "one", "go" }, log.ToString().Split('\n').Where(l => l.StartsWith("PlayOneShot")).Select(l => l.Substring(12).Trim()));
		Do("wait 0.5");
		Assert.False(Find("count").GetComponent<UILabel>().enabled);
	}

	[Fact]
	public void DrivingShowsSpeedRaceTimeAndTheRiderLeaning() {
		ToRace("Acci");
		Do("axis Vertical 1", "wait 2");
		Assert.Equal(0, Find("Player").transform.position.z);
		Do("wait 4.1");
		var speed = Find("Player").GetComponent<CarControllerV2>().Speed;
		Assert.Equal((int)speed + " Km/h", Text("speed"));
		Assert.Equal(((int)speed).ToString(), Text("topSpeed"));
		Assert.True(Find("Player").transform.position.z > 0);
		Assert.Equal("0:0:06:", Text("raceTime").Substring(0, 7));
		var ai = Find("car1").GetComponent<SmartAICar2_3>();
		Assert.True(ai.speed > 0 && ai.speed <= ai.maxSpeed);
		Do("tilt 0.5", "wait 1");
		Assert.True(Find("Player").transform.position.x > 0);
		Assert.Equal("right", Find("Player/rider").GetComponent<Animation>().playing);
		Do("tilt -0.5", "wait 0.1");
		Assert.Equal("left", Find("Player/rider").GetComponent<Animation>().playing);
		Do("tilt 0", "wait 0.1");
		Assert.Equal("idle", Find("Player/rider").GetComponent<Animation>().playing);
		PlayerPrefs.SetInt("music", 0);
		Do("wait 0.02");
		Assert.False(Find("raceMusic").GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void SteeringWheelTurnsWithinItsLimitAndReturns() {
		ToGo();
		Do("press wheel 190 260", "drag wheel 290 160");
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("set"), 3);
		Do("drag wheel 200 70", "drag wheel 90 160", "drag wheel 190 260", "axis Vertical 1", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetFloat("set"));
		Assert.True(Find("Player").transform.position.x > 0);
		Do("release wheel", "wait 0.04");
		Assert.Equal(0, PlayerPrefs.GetFloat("set"));
	}

	[Fact]
	public void CameraButtonAndZoneSwitchCameras() {
		ToRace();
		Do("click cameraBtn");
		Assert.Null(Find("backCam"));
		Assert.NotNull(Find("Player/frontCam"));
		Do("click cameraBtn", "enter Player cameraZone");
		Assert.NotNull(Find("zoneCam"));
		Assert.Null(Find("backCam"));
		Do("exit Player cameraZone");
		Assert.Null(Find("zoneCam"));
		Assert.NotNull(Find("backCam"));
	}

	[Fact]
	public void PauseSoundAndRaceButtonsWork() {
		ToRace();
		Do("click PauseBtn", "wait 2");
		Assert.Equal("299", Text("timer"));
		Assert.Equal(0, AudioListener.volume);
		Do("click MoreGBtn", "click resume", "wait 1.1");
		Assert.Equal("298", Text("timer"));
		Assert.Equal(1, AudioListener.volume);
		Assert.Contains("OpenURL market://search?q=pub:Example+Studio", log.ToString());
		Do("click SoundOn");
		Assert.Equal(0, PlayerPrefs.GetInt("snd") + AudioListener.volume);
		Do("click SoundOff", "click PlayBtn");
		Assert.Equal(1, PlayerPrefs.GetInt("snd"));
		Assert.Null(Find("PlayBtn"));
		Do("click PauseBtn", "click restart", "wait 0.04");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("299", Text("timer"));
		Do("click PauseBtn", "click mainmenu", "wait 0.02");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void PickupsScoreAndAddTimeAndHitsSparkAndDamage() {
		ToGo();
		int score = NewBehaviourScript1.score;
		Do("enter Player coin", "enter Player timeBonus", "hit Player wall", "hit Player car1");
		Assert.Equal(score + 10, NewBehaviourScript1.score);
		Assert.False(Find("coin").GetComponent<Renderer>().enabled);
		Assert.NotNull(Find("coinEffect"));
		Assert.Equal(new Vector3(2.5f, 0, 15).ToString(), Find("sparks").transform.position.ToString());
		Assert.Equal(0.2f, Find("damageBar").GetComponent<UISlider>().value, 3);
		Do("wait 1.1");
		Assert.Equal("319", Text("timer"));
		Assert.All(new[] { "coin", "coinEffect", "timeBonus", "timeEffect", "sparks" }, n => Assert.Null(Find(n)));
		Do("hit Player bound", "wait 3", "leave Player bound", "wait 3");
		Assert.DoesNotContain("Car Is stuck", log.ToString());
		Do("hit Player bound", "wait 5");
		Assert.Contains("Car Is stuck", log.ToString());
	}

	[Fact]
	public void WrongWayShowsThePopupOnlyWhileHeadingBack() {
		ToGo();
		Do("enter Player wrongWayZone", "wait 0.02");
		Assert.Null(Find("wrongWay"));
		Do("press wheel 190 260", "drag wheel 290 160", "drag wheel 200 60", "axis Vertical 0.5", "wait 3", "stay Player wrongWayZone", "wait 0.02");
		Assert.NotNull(Find("wrongWay"));
		Do("exit Player wrongWayZone", "wait 0.02");
		Assert.Null(Find("wrongWay"));
	}

	[Fact]
	public void EachPassOfTheLineRanksTheCars() {
		ToGo();
		Do("enter car3Collider startLine");
		Assert.Equal(new[] { "3", "2", "4", "1" }, new[] { "pos", "pos1", "pos2", "pos3" }.Select(Text));
		Do("enter car1Collider startLine", "enter car1Collider startLine", "enter PlayerCollider startLine");
		Assert.Equal(new[] { "3", "1", "4", "2" }, new[] { "pos", "pos1", "pos2", "pos3" }.Select(Text));
	}

	[Fact]
	public void ThirdLapFinishesTheRaceWithItsResults() {
		PlayerPrefs.SetString("starData", "3|3|0");
		ToGo();
		for (int i = 0; i < 11; i++) Do("hit Player wall");
		Do("enter Player timeBonus");
		Do("enter PlayerCollider startLine", "wait 1", "enter PlayerCollider startLine");
		Assert.Equal("2/3", Text("laps"));
		Do("wait 1");
		var time = Text("raceTime");
		Do("enter PlayerCollider startLine", "wait 0.02");
		Assert.Equal("3/3", Race().lapstxt.text);
		Assert.Equal(time, Text("finishPanel/time"));
		Assert.Equal("1", Text("finishPanel/position"));
		Assert.Equal("318", Text("finishPanel/timeLeft"));
		Assert.Equal("100%", Text("finishPanel/damage"));
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Equal("3|3|0", PlayerPrefs.GetString("starData"));
		Assert.Equal(3, PlayerPrefs.GetInt("l1star"));
		Assert.Null(Find("Player"));
		Assert.True(Find("gameOverSound").GetComponent<AudioSource>().enabled);
		Do("wait 2");
		Assert.Equal("318", Race()._timerLeft.text);
		Do("click nextBtn", "wait 0.04");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Do("wait 104", "enter PlayerCollider startLine", "enter PlayerCollider startLine", "enter PlayerCollider startLine", "wait 0.02");
		Assert.Equal("2|3|0", PlayerPrefs.GetString("starData"));
		Assert.Equal(2, PlayerPrefs.GetInt("l1star"));
	}

	[Fact]
	public void TimeOverStopsTheRace() {
		ToGo();
		Do("wait 295");
		Assert.Equal("0", Race()._timerLeft.text);
		Assert.NotNull(Find("crashPanel"));
		Assert.NotNull(Find("reloadBtn"));
		Assert.Null(Find("PauseBtn"));
		Assert.False(Find("Player").GetComponent<CarControllerV2>().enabled);
		Assert.Equal(0, Time.timeScale);
		Do("click reset", "wait 0.04");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("299", Text("timer"));
		Do("wait 300", "click reloadBtn", "wait 0.02");
		Assert.Equal("loading", Application.loadedLevelName);
	}
}
