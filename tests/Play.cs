// Shared set-up: each test starts from an empty save and loads a scene through the example host's builders.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected Play()
	{
		Scenes.Register();
		Engine.Reset();
		Global.TrainSelect = 0;
		Global.reverse = Global.right = false;
		Global.train = new Global.TrainStat[6];
	}

	protected static void Load(string scene, int frames = 2)
	{
		Engine.Load(scene);
		Engine.Frames(frames);
	}

	protected static GameObject Obj(string name) { return GameObject.Find(name); }
	protected static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }
	protected static string Text(string name) { return Get<Text>(name).text; }
	protected static void Slide(string name, float value) { Get<Slider>(name).value = value; }
	protected static float Z { get { return Obj("PLAYER").transform.position.z; } }

	// Runs frames until the condition holds, failing after the limit.
	protected static void Until(Func<bool> done, int limit = 6000)
	{
		for (int n = 0; !done(); n++)
		{
			Assert.True(n < limit, "condition not reached in " + limit + " frames");
			Engine.Frames(1);
		}
	}

	// What the action prints.
	protected static string Printed(Action action)
	{
		TextWriter was = Console.Out;
		StringWriter o = new StringWriter();
		Console.SetOut(o);
		try { action(); }
		finally { Console.SetOut(was); }
		return o.ToString();
	}

	// Drives level 1 with the given wagons to the station, runs onArrival as it gets there, and stops there.
	protected static void StopAtStation(int wagons = 1, Action onArrival = null)
	{
		Global.train[0].vagoncount = wagons;
		Load("level1");
		Slide("Throttle", 2);
		Until(() => Control.Stantion);
		onArrival?.Invoke();
		Slide("ThrottleOut", -2.5f);
		Slide("BrakeOut", 5);
		Until(() => Train.Instance.speed == 0);
	}

	// Sets off again and runs past the end of the station.
	protected static void Leave()
	{
		Slide("BrakeOut", 0);
		Slide("ThrottleOut", 2);
		Until(() => !Control.Stantion);
		Engine.Frames(2);
	}
}
