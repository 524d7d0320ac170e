using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The components put on GameObjects of their own in the stand-in engine (C1-C11 of shared/JOBS.md).
public class ComponentTests {

	// An empty scene at time 0, running at normal speed.
	static GameObject Fresh (string name)
	{
		Application.LoadLevel("Empty");
		Engine.Step(0);
		Time.timeScale = 1;
		return new GameObject(name);
	}

	internal static string Output (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	static void Near (Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}

	[Fact]
	public void TimerMeasuresElapsedTimeLessPausesAndTogglesOncePerDelay ()
	{
		Timer timer = Fresh("Timer").AddComponent<Timer>();
		timer.SetTimeDuration(1);
		Assert.Equal(-1, timer.GetElapsedTime());
		Assert.False(timer.Toggle());
		timer.StartTimer();
		Engine.Step(0.6f);
		Assert.False(timer.Toggle());
		Engine.Step(0.6f);
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
		timer.pause();
		Engine.Step(3);
		Assert.Equal(1.2f, timer.GetElapsedSeconds(), 3);
		Assert.False(timer.Toggle());
		timer.resume();
		Engine.Step(1);
		Assert.Equal(2.2f, timer.GetElapsedSeconds(), 3);
		Assert.True(timer.Toggle());
		timer.StartTimer();
		Assert.Equal(2, timer.GetElapsedTime());
	}

	[Fact]
	public void TimerIncrementAndDecrementMoveTheStartOrResetWhenItWouldPassNowOrZero ()
	{
		Timer timer = Fresh("Timer").AddComponent<Timer>();
		Engine.Step(2);
		timer.StartTimer();
		Engine.Step(3);
		timer.Decrement(1.5f);
		Assert.Equal(4.5f, timer.GetElapsedSeconds(), 3);
		timer.Increment(1);
		Assert.Equal(3.5f, timer.GetElapsedSeconds(), 3);
		timer.Increment(10);
		Assert.False(timer.isStarted);
		timer.StartTimer();
		timer.Decrement(6);
		Assert.False(timer.isStarted);
	}

	[Fact]
	public void UtilsScaleDesignCoordinatesToTheScreen ()
	{
		Screen.width = 1280;
		Screen.height = 720;
		Assert.Equal(640, Utils.getX(480), 3);
		Assert.Equal(360, Utils.getY(320), 3);
		Assert.Equal(640, Utils.percX(480), 3);
		Assert.Equal(360, Utils.percY(320), 3);
		Screen.width = 1920;
		Screen.height = 1080;
		Vector3 scaled = Utils.getVector3(new Vector3(90, 5, 7));
		Near(new Vector3(106.6667f, 5, 7), scaled);
		Transform t = Fresh("Sprite").transform;
		t.localScale = new Vector3(9, 2, 3);
		t.localPosition = new Vector3(90, 4, 6);
		Assert.Equal(10.6667f, Utils.getMultiObjectX(t), 3);
		Assert.Equal(5.3333f, Utils.getMultiObjectY(t), 3);
		Assert.Equal(106.6667f, Utils.getMultiObjPosX(90), 3);
		Utils.makeMultiresObject(t);
		Near(new Vector3(10.6667f, 2, 3), t.localScale);
		Near(new Vector3(106.6667f, 4, 6), t.localPosition);
		Screen.width = 960;
		Screen.height = 640;
	}

	[Fact]
	public void UtilsTellTheNetworkAndTheBackKey ()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False(Utils.isInternetConnected());
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Assert.True(Utils.isInternetConnected());
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Assert.True(Utils.isInternetConnected());
		Assert.False(new Utils().isBackKeyPressed());
		Input.key = KeyCode.Escape;
		Assert.True(new Utils().isBackKeyPressed());
		Input.key = KeyCode.None;
	}
}
