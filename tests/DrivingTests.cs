using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : Play
{
	/// <summary>
	/// Reads Control.control on every use, so after ReplayButton reloads the scene it returns the
	/// new instance, which the NotSame check relies on.
	/// </summary>
	static Control Game { get { return Control.control; } }
	static trainCar Car { get { return Get<trainCar>("PLAYER"); } }

	[Fact]
	public void SceneEnablesTheBoughtWagonsAndModel()
	{
		// Train 1 with two wagons and a saved Trainlist11 of 2 should show Wagon2 but not Wagon3,
		// model and cabin 1 rather than 0, and a capacity of 15 + 21 = 36.
		Global.TrainSelect = 1;
		Global.train[1].vagoncount = 2;
		PlayerPrefs.SetInt("Trainlist11", 2);
		Load("level1");
		Assert.NotNull(Obj("Line(Clone)"));
		Assert.NotNull(Obj("Wagon2"));
		Assert.Null(Obj("Wagon3"));
		Assert.Equal(15 + 21, Train.Instance.Capacity);
		Assert.Equal("Capacity: 12 / 36", Text("Capacity"));
		Assert.NotNull(Obj("Model1"));
		Assert.Null(Obj("Model0"));
		Assert.NotNull(Obj("Cabin1"));
		Assert.Equal("cabin1", Get<Image>("CabinImage").sprite.name);
	}

	[Fact]
	public void ReversedMapTurnsTheTrainInGame1()
	{
		Global.reverse = true;
		Engine.Load("Game1");
		// The third argument is a precision in decimal places, so the yaw must round to 180.000.
		Assert.Equal(180, Obj("PLAYER").transform.eulerAngles.y, 3);
		Engine.Frames(1);
		Assert.NotNull(Obj("PointZ0"));
		Assert.Null(Obj("PointZ1"));
		// Global.reverse is still true here, so a yaw of 0 shows that loading level1 does not turn
		// the train.
		Engine.Load("level1");
		Assert.Equal(0, Obj("PLAYER").transform.eulerAngles.y, 3);
	}

	[Fact]
	public void ThrottleMovesTheTrainAndTheMinimumStopsIt()
	{
		Global.train[0].vagoncount = 1;
		Load("level1");
		Slide("Throttle", 5);
		// The Throttle slider's change must reach the Control, whose AccelerationSliderOUT then
		// reads 5.
		Assert.Equal(5, Game.AccelerationSliderOUT.value);
		Engine.Frames(100);
		Assert.Equal(-1.5f, Game.accelerationT, 2);
		Until(() => Z > 50);
		// Wagon1 must trail the player by about 3 units along z, to one decimal place.
		Assert.Equal(3, Z - Obj("Wagon1").transform.position.z, 1);
		Assert.Equal("Speed: " + Train.Instance.speed + "km/h", Text("Speed"));
		Assert.True(Train.Instance.speed > 30);
		// A throttle of -3 must set Control.Butt_stop and an acceleration of exactly -2.5.
		Slide("Throttle", -3);
		Assert.True(Control.Butt_stop);
		Assert.Equal(-2.5f, Game.acceleration);
		Until(() => Train.Instance.speed == 0);
		// Once the speed is 0, fifty more frames must leave z unchanged, so the stopped train
		// neither creeps nor rolls back.
		float z = Z;
		Engine.Frames(50);
		Assert.Equal(z, Z);
	}

	[Fact]
	public void SpeedOverTheLimitIsFined()
	{
		PlayerPrefs.SetInt("Score", 1000);
		Load("level1");
		Slide("Throttle", 12);
		// The chained assignment gives Car.speedLerpN and Game.accelerationT the same value, 12.
		Game.accelerationT = Car.speedLerpN = 12;
		Until(() => PlayerPrefs.GetInt("Score") < 1000, 450);
		// The speed text must read exactly 319km/h when the fine lands, so the run has to repeat
		// frame for frame.
		Assert.Equal(new[] { "-100", "speed limit penalty", "319km/h" }, new[] { Game.scoreTextadd.text, Game.scoreTextpenalty.text, Game.Speed.text });
	}

	[Fact]
	public void CameraCyclesViewsAndStationCameras()
	{
		Load("level1");
		// One press must give view 2, which hides the Cabin and turns the camera's local yaw to
		// 180.
		Game.CameraButton();
		Assert.Equal(2, Game.camN);
		Assert.Null(Obj("Cabin"));
		Assert.Equal(180, Game.cam.transform.localEulerAngles.y, 3);
		// From view 2, two more presses return to view 1, where the Cabin shows again.
		Game.CameraButton();
		Game.CameraButton();
		Assert.Equal(1, Game.camN);
		Assert.NotNull(Obj("Cabin"));
		StopAtStation();
		// The stub Vector3 has no Equals override, so these checks compare all three floats
		// exactly.
		Assert.Equal(Obj("camst0").transform.position, Game.cam.transform.position);
		Game.CameraButton();
		Engine.Frames(1);
		Assert.Equal(Obj("camst1").transform.position, Game.cam.transform.position);
	}

	[Fact]
	public void HornPlays()
	{
		Load("level1");
		Game.TootButton();
		Assert.Equal("toot", Game.snd1.clip.name);
		Assert.True(Game.snd1.isPlaying);
	}

	[Fact]
	public void StationStopWithDoorsCostsNothing()
	{
		PlayerPrefs.SetInt("Score", 2000);
		// Printed captures what the stop writes to the console; the score was saved at 2000 before
		// the level loads.
		Assert.Contains("Analytics: Station Arrive = 1", Printed(() => StopAtStation()));
		Assert.NotNull(Obj("CurrentStation"));
		Assert.True(Game.openDoor.enabled);
		Game.OpenDoor();
		Assert.Equal("open", Game.openDoor.sprite.name);
		Assert.Equal("opendoor 0", Get<Animator>("Doors1").state);
		// Fewer than 12 aboard and a spawned peoples(Clone) show that passengers got off.
		Assert.True(Train.Instance.CurrCapacity < 12);
		Assert.NotNull(Obj("peoples(Clone)"));
		// StartsWith lets the text carry more after the capacity of 15.
		Assert.StartsWith("Capacity: " + Train.Instance.CurrCapacity + " / 15", Text("CapacityOut"));
		Engine.Frames(50);
		// Pressing again after fifty frames closes the doors and shows a video ad.
		Assert.Contains("Ads: skippable video shown", Printed(Game.OpenDoor));
		Assert.Equal("close", Game.openDoor.sprite.name);
		Leave();
		Assert.Null(Obj("CurrentStation"));
		Assert.False(Game.openDoor.enabled);
		// A proper stop with doors opened must leave the score at 2000.
		Assert.Equal(2000, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void SkippedStationAndDoorsOpenWhileMovingAreFined()
	{
		PlayerPrefs.SetInt("Score", 2000);
		Load("level1");
		Slide("Throttle", 2);
		// At throttle 2 the train runs into the station without braking; right on arrival no score
		// change shows yet.
		Until(() => Control.Stantion);
		Engine.Frames(1);
		Assert.Equal("+0", Text("ScoreAddOut"));
		// Opening the doors while moving fines 500 on the Out texts; the next press closes them.
		Game.OpenDoor();
		Engine.Frames(1);
		Assert.Equal(new[] { "-500", "open door penalty" }, new[] { Text("ScoreAddOut"), Text("PenaltyOut") });
		Game.OpenDoor();
		// Leaving the station without stopping fines 1000 on the other pair of texts.
		Until(() => !Control.Stantion);
		Engine.Frames(1);
		Assert.Equal(new[] { "-1000", "skipped station penalty" }, new[] { Text("ScoreAdd"), Text("Penalty") });
		Assert.Equal(Control.score, PlayerPrefs.GetInt("Score"));
		// 2000 - 500 - 1000 = 500, so the score must be below 600, and it must already be saved.
		Assert.True(Control.score < 600);
	}

	[Fact]
	public void PassengersLeaveOnceStoppedAfterDoorsOpenedWhileMoving()
	{
		// The doors are opened and closed on arrival while still moving; opening them again once
		// stopped must still let passengers leave.
		StopAtStation(1, () => { Game.OpenDoor(); Game.OpenDoor(); });
		Game.OpenDoor();
		Assert.True(Train.Instance.CurrCapacity < 12);
	}

	[Fact]
	public void SignalWarnsAndFinesPassingOnRed()
	{
		PlayerPrefs.SetInt("Score", 5000);
		Load("level1");
		Slide("Throttle", 5);
		Until(() => Z > 1005);
		// The warning appears some distance before the signal.
		Assert.True(Game.SemaforAtt.enabled);
		SemaforManager signal = Object.FindObjectOfType<SemaforManager>();
		// Forcing the signal red lets the test check the fine for passing it.
		signal.isGreen = false;
		signal.timer = 0;
		Until(() => Z > 1105);
		Assert.False(Game.SemaforAtt.enabled);
		Assert.Equal(new[] { "-100", "semafor  penalty" }, new[] { Text("ScoreAdd"), Text("Penalty") });
	}

	[Fact]
	public void SignalCyclesGreenBlinkingRed()
	{
		Load("level1");
		SemaforManager signal = Object.FindObjectOfType<SemaforManager>();
		Assert.True(signal.isGreen);
		// mainTexture may be null before the signal first sets it, hence the null-conditional
		// access.
		Until(() => signal.mat.mainTexture?.name == "gray");
		Until(() => signal.mat.mainTexture.name == "green");
		// The cycle runs green, blinking through gray, then red, then green again.
		Until(() => !signal.isGreen);
		Assert.Equal("red", signal.mat.mainTexture.name);
		Until(() => signal.isGreen);
		Assert.Equal("green", signal.mat.mainTexture.name);
	}

	[Fact]
	public void MapTriggersSetDirectionAndSide()
	{
		Load("level1");
		Slide("Throttle", 5);
		Until(() => Z > 1205);
		Assert.False(Control.forward);
		Assert.NotNull(Obj("MapBack"));
		Assert.Null(Obj("MapForw"));
		Until(() => Z > 1245);
		Assert.True(Control.forward);
		Assert.NotNull(Obj("MapForw"));
		Global.right = true;
		// The triggers set Global.right to a fixed value whatever it held before, as the manual
		// sets before them show.
		Until(() => Z > 1285);
		Assert.False(Global.right);
		Until(() => Z > 1325);
		Assert.True(Global.right);
		Global.right = false;
		Until(() => Z > 1365);
		Assert.True(Global.right);
	}

	[Fact]
	public void PauseResumeQuitAndReplay()
	{
		Load("level1");
		Slide("Throttle", 5);
		Game.PauseCall();
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Obj("PauseScreen"));
		Assert.Null(Obj("GameScreen"));
		Assert.False(Get<AudioSource>("PLAYER").enabled);
		Engine.Frames(200);
		// Paused straight after the throttle moves, the train must not have left z = 0 after two
		// hundred frames.
		Assert.Equal(0, Z);
		Game.Resume();
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(Obj("GameScreen"));
		Assert.True(Get<AudioSource>("PLAYER").enabled);
		Control before = Game;
		// Replay must reload level1 within two frames with a new Control.
		Game.ReplayButton();
		Engine.Frames(2);
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.NotSame(before, Game);
		Game.QuitButton();
		Engine.Frames(1);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void OverspeedFailsAndReturnsToMenu()
	{
		Load("level1");
		Slide("Throttle", 25);
		// Both values set to 21 keep the speed above 20 until the engine fails.
		Game.accelerationT = Car.speedLerpN = 21;
		Engine.Frames(400);
		Assert.Equal(1, Time.timeScale);
		Assert.True(ControlAddon.GetSpeed() > 20);
		// The failure must pause the game with timeScale 0 within two hundred frames.
		Until(() => Time.timeScale == 0, 200);
		Assert.True(Get<Renderer>("EngineFailed").enabled);
		Assert.True(Game.Pause);
		Assert.Equal(ScreenFader.FadeState.Pausa, Game.screenFader.fadeState);
		// The fader keeps darkening while timeScale is 0 and leads to Menu3 within forty frames,
		// with timeScale back at 1.
		Engine.Frames(30);
		Assert.True(Get<Image>("Fader").color.a > 0.3f);
		Until(() => Application.loadedLevelName == "Menu3", 40);
		Assert.Equal(1, Time.timeScale);
	}
}
