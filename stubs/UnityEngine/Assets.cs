// Stand-in for Unity's assets and media: Resources (files in the Resources folder beside the
// program), ScriptableObject, JsonUtility (System.Text.Json), textures, sprites, audio, renderers,
// and the immediate-mode GUI, whose draws are recorded for the frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path) { return Load<Object>(path); }

		public static T Load<T>(string path) where T : Object, new()
		{
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
			return file == null ? null : new T { name = Path.GetFileNameWithoutExtension(file) };
		}

		public static T[] LoadAll<T>(string path) where T : Object, new()
		{
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir)) return new T[0];
			return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }

		/// <summary>Malformed JSON throws ArgumentException, as in Unity.</summary>
		public static T FromJson<T>(string json)
		{
			try { return JsonSerializer.Deserialize<T>(json, options); }
			catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	/// <summary>No sound device: playing only marks the source as playing.</summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public float pitch = 1f;
		public bool ignoreListenerVolume;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public struct GUIDraw
	{
		public Rect position;
		public Texture image;
		public Matrix4x4 matrix;

		/// <summary>The rotation the GUI matrix gave this draw, in degrees.</summary>
		public float angle { get { return (float)(Math.Atan2(matrix.m.M12, matrix.m.M11) * 180.0 / Math.PI); } }
	}

	public static class GUI
	{
		internal static readonly List<GUIDraw> draws = new List<GUIDraw>();
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static IReadOnlyList<GUIDraw> frameDraws { get { return draws; } }

		public static void DrawTexture(Rect position, Texture image)
		{
			draws.Add(new GUIDraw { position = position, image = image, matrix = matrix });
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			var pivot = new System.Numerics.Vector3(pivotPoint.x, pivotPoint.y, 0f);
			GUI.matrix.m = System.Numerics.Matrix4x4.CreateRotationZ(angle * Mathf.Deg2Rad, pivot) * GUI.matrix.m;
		}
	}
}
