// Stand-in for Unity's Time, Application, SceneManager, Screen and Debug. Scene loads are handed
// to Engine, which ends the frame and has the host build the new scene.
using System;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android, LinuxPlayer }
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Time
	{
		static float frameDelta;
		internal static bool inFixedStep;

		public static float time { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }

		internal static void BeginFrame(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			frameDelta = dt * timeScale;
			time += frameDelta;
		}

		internal static void Reset()
		{
			time = unscaledDeltaTime = frameDelta = 0f;
			timeScale = 1f;
		}
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;

		public static string persistentDataPath { get; internal set; }
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static string productName { get { return Assembly.GetEntryAssembly()?.GetName().Name; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string loadedLevelName { get { return Engine.sceneName; } }

		public static void LoadLevelAsync(int index) { Engine.RequestLoad(index); }
		public static void LoadLevelAsync(string name) { Engine.RequestLoad(Engine.SceneIndexOf(name)); }

		/// <summary>No browser or store app here: the URL is logged.</summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

		internal static void Log(string message, LogType type)
		{
			var handler = logMessageReceived;
			if (handler != null) handler(message, string.Empty, type);
		}
	}

	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
		/// <summary>0, as Unity reports when the density is unknown.</summary>
		public static float dpi { get { return 0f; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Application.Log(message == null ? "Null" : message.ToString(), LogType.Log); }
		public static void LogWarning(object message) { Application.Log(message == null ? "Null" : message.ToString(), LogType.Warning); }
		public static void LogException(Exception exception) { Application.Log(exception.GetType().Name + ": " + exception.Message + "\n" + exception.StackTrace, LogType.Exception); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadSceneAsync(int sceneBuildIndex) { Engine.RequestLoad(sceneBuildIndex); }
		public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.sceneIndex, name = Engine.sceneName }; }
	}
}
