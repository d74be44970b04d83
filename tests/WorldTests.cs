/*
 * Play-mode tests that load a scene, step the engine frame by frame or send Unity messages, then
 * assert on printed log text, object presence or component state, using the helpers of the Play
 * base class. They cover ad timing and counters, pedestrian scoring and respawn, the platform
 * crowd, distance culling, button feedback, station labels and smoke.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Play
{
	/// <summary>
	/// Looks up the component on the object named "Ads" on every access.
	/// </summary>
	static LanridorAppodealShow Ads { get { return Get<LanridorAppodealShow>("Ads"); } }
	const string Shown = "Ads: skippable video shown";

	[Fact]
	public void AdsInitialiseAndShowOnTheirTimers()
	{
		Engine.Load("Menu");
		// The log must show initialisation within 160 frames, none over the next 1600, again in
		// the following 100, and a shown video within 500 more.
		Ads.timer = 10;
		Assert.Contains("Ads: initialised", Printed(() => Engine.Frames(160)));
		Assert.DoesNotContain("Ads: initialised", Printed(() => Engine.Frames(1600)));
		Assert.Contains("Ads: initialised", Printed(() => Engine.Frames(100)));
		Assert.Contains(Shown, Printed(() => Engine.Frames(500)));
	}

	[Fact]
	public void EverySecondPauseOrMenuCallShowsAnAd()
	{
		Load("Menu", 160);
		// The first pause call shows nothing and the second does.
		Assert.DoesNotContain(Shown, Printed(Ads.AdscPause));
		Assert.Contains(Shown, Printed(Ads.AdscPause));
		// Showing resets the saved pause counter to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("adscPause"));
		Assert.DoesNotContain(Shown, Printed(Ads.AdscMenu));
		// After one menu call the saved counter stands at 1, so the next call shows.
		Assert.Equal(1, PlayerPrefs.GetInt("adscMenu"));
		Assert.Contains(Shown, Printed(Ads.AdscMenu));
	}

	[Fact]
	public void DoorAdWaitsOutItsCooldownInScaledTime()
	{
		Load("Menu", 160);
		Assert.Contains(Shown, Printed(Ads.AdscCloseDoor));
		Engine.Frames(700);
		Assert.DoesNotContain(Shown, Printed(Ads.AdscCloseDoor));
		// While the time scale is 0, frames do not run down the cooldown, so only the 60 scaled
		// frames after it let the ad show again.
		Time.timeScale = 0;
		Engine.Frames(100);
		Assert.DoesNotContain(Shown, Printed(Ads.AdscCloseDoor));
		Time.timeScale = 1;
		Engine.Frames(60);
		Assert.Contains(Shown, Printed(Ads.AdscCloseDoor));
	}

	[Fact]
	public void PedestrianScoresAndComesBackWhenTheTrainIsFar()
	{
		Load("level1");
		// Waits up to 600 frames for a score of 10, by which time the pedestrian is gone.
		Until(() => Control.score == 10, 600);
		Assert.Null(Obj("Pedestrian"));
		GameObject back = Obj("Respavn(Clone)");
		back.transform.position = new Vector3(0, 0, 50);
		Engine.Frames(5);
		Assert.Null(Obj("Pedestrian"));
		// At z 50 nothing returns, but at z 101 the pedestrian reappears at (10, 0, 150) and
		// Respavn.update is raised for one frame only.
		back.transform.position = new Vector3(0, 0, 101);
		Engine.Frames(1);
		Assert.Equal(new Vector3(10, 0, 150), Obj("Pedestrian").transform.position);
		Assert.True(Respavn.update);
		Engine.Frames(1);
		Assert.False(Respavn.update);
		Assert.Single(Get<Updater>("Updater").station);
	}

	[Fact]
	public void PlatformCrowdAppearsAsTheTrainArrives()
	{
		Load("level1");
		Assert.Null(Obj("Person1"));
		Slide("Throttle", 5);
		Until(() => Z > 252);
		Assert.NotNull(Obj("Person1"));
		// With the trigger switched off, entering it removes the crowd.
		Get<TriggerPeople>("PeopleTrigger").on = false;
		Obj("PeopleTrigger").SendMessage("OnTriggerEnter");
		Assert.Null(Obj("Person1"));
	}

	[Fact]
	public void LevelOfDetailHidesFarObjects()
	{
		Engine.Load("level1");
		GameObject near = Obj("House1"), far = Obj("House2");
		// 900 is a squared distance, that is, 30 units.
		Get<Optimizer>("Optimizer").sqrDist = 900;
		Engine.Frames(1);
		// House1 stands exactly 30 away: at the distance, a shown object hides and a hidden one shows.
		Assert.False(near.activeSelf);
		Engine.Frames(1);
		Assert.True(near.activeSelf);
		Assert.False(far.activeSelf);
		Slide("Throttle", 5);
		Until(() => Z > 225);
		Engine.Frames(2);
		Assert.True(far.activeSelf);
		Assert.False(Get<Renderer>("Tree2").enabled);
		Assert.True(Get<Renderer>("Tree1").enabled);
		Renderer water = Get<Renderer>("Water");
		// The water's two materials draw at queues 3000 and 3001.
		Assert.Equal(new[] { 3000, 3001 }, new[] { water.sharedMaterials[0].renderQueue, water.sharedMaterials[1].renderQueue });
	}

	[Fact]
	public void ButtonGreysAndSendsItsNameOnRelease()
	{
		Load("level1");
		GameObject button = Obj("TootButton");
		button.SendMessage("OnMouseDown");
		Assert.Equal(Color.gray, button.GetComponent<Renderer>().material.color);
		button.SendMessage("OnMouseUpAsButton");
		Assert.Equal(Color.white, button.GetComponent<Renderer>().material.color);
		Assert.Equal("toot", Control.control.snd1.clip.name);
	}

	[Fact]
	public void StationLabelsSplitAndJoinNames()
	{
		Load("level1");
		IconStation icon = Get<IconStation>("StationIcon");
		// A backslash splits the name into lines, and the icon adds a trailing newline; GetName
		// joins with a newline and drops an empty second name.
		icon.SetName("Park\\Avenue");
		Assert.Equal("Park\nAvenue\n", icon.text.text);
		StationInfo info = Get<StationInfo>("StationInfo");
		Assert.Equal("Park\nAvenue", info.GetName());
		info.nameSt2 = "";
		Assert.Equal("Park", info.GetName());
	}

	[Fact]
	public void SmokeStopsAndStartsAgain()
	{
		Load("level1");
		ParticleSystem smoke = Get<ParticleSystem>("Smoke");
		Assert.True(smoke.isPlaying);
		// Smoke stops within 600 frames and resumes within 700 more.
		Until(() => !smoke.isPlaying, 600);
		Until(() => smoke.isPlaying, 700);
	}
}
