// Stand-in for the Unity engine (Time, Random, Input, Debug, Application); not the real library.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Escape = 27 }

	public static class Time
	{
		internal static double timeD, fixedTimeD, realD;
		internal static float frameDelta, realDelta;
		internal static bool inFixed;
		static float scale = 1f;

		public static float deltaTime { get { return inFixed ? Engine.FixedStep : frameDelta; } }
		public static float time { get { return (float)timeD; } }
		public static float fixedTime { get { return (float)fixedTimeD; } }
		public static float realtimeSinceStartup { get { return (float)realD; } }
		public static float timeScale { get { return scale; } set { scale = value; } }

		internal static void BeginFrame(float step)
		{
			frameDelta = step * scale;
			realDelta = step;
			timeD += frameDelta;
			realD += step;
		}

		internal static void Reset()
		{
			timeD = fixedTimeD = realD = 0;
			frameDelta = 0f;
			inFixed = false;
			scale = 1f;
		}
	}

	public static class Random
	{
		static System.Random rng = new System.Random();

		// Starts the sequence anew, as Unity 4's Random.seed does.
		public static int seed { set { rng = new System.Random(value); } }

		// max excluded
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }

		// both ends included
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }

		public static float RandomRange(float min, float max) { return Range(min, max); }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

		/// <summary>
		/// Always the origin here, unlike Unity, which gives the pointer's screen position.
		/// </summary>
		public static Vector3 mousePosition { get { return Vector3.zero; } }

		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		internal static void BeginFrame()
		{
			up.Clear();
			up.UnionWith(pending);
			pending.Clear();
		}

		internal static void Reset()
		{
			up.Clear();
			pending.Clear();
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Fixed at false here; Unity reports true in the editor and in development builds.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>
		/// Fixed at true here, where Unity gives false in the editor outside play mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }

		// Happens at the end of the current frame.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void Quit() { Engine.QuitRequested = true; }
	}
}
