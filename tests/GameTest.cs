// Test base: a fresh engine, an empty PlayerPrefs store, a fixed seed and the host's own scenes,
// played through the host's commands; what the stand-ins and scripts print is captured.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter Log = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(Log);
		EngineHost.Reset();
		UnityEngine.Random.InitState(7);
		// A new game process starts with the scripts' statics at their defaults.
		GameState.m_currentState = default;
		JoyEvent.isadd = JoyEvent.UseSheild = JoyEvent.UseFogLight = false;
		QuitEnter.quitTime = 0;
		SwitchAchevement.ResetAchevementDate();
		Scenes.Register();
		EngineHost.LoadScene(0);
	}

	public void Dispose() { Console.SetOut(console); }

	protected static string Do(string line) { return Commands.Execute(line); }
	protected static void Frames(int n) { EngineHost.Run(n); }
	protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	protected static CarControl Car { get { return UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>(); } }

	/// <summary>Splash and loading, up to the main menu.</summary>
	protected static void ToMenu() { Frames(40); Assert.Equal(GameState._currentState.Normal, GameState.m_currentState); }

	/// <summary>Main menu, car select, start, and the 3-2-1 countdown: the car can drive.</summary>
	protected static void StartRun()
	{
		ToMenu();
		Do("click button_SelectCar");
		Do("click button_StartGame");
		Frames(155);
		Assert.Equal(-1, UIHUD._UIHUD._TimeCounterNum);
	}
}
