// Stand-in for the rest of Unity that the scripts use: physics parts, textures, sound, time, saved
// prefs, resources, the URL opener, colours, vectors and particle emitters. A sound, a URL or an
// emit is printed as one line.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		/// <summary>
		/// False by default here; Unity's Rigidbody.useGravity defaults to true.
		/// </summary>
		public bool useGravity;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored here; in Unity, AddComponent also adds the required component.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public class Texture : Object
	{
		public int width, height;

		public Texture(string name, int width, int height)
		{
			this.name = name;
			this.width = width;
			this.height = height;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip;
			if (clip)
				Say("play", clip);
		}

		public void Stop()
		{
			if (isPlaying)
				Say("stop", clip);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip shot) { Say("play once", shot); }

		void Say(string what, AudioClip sound)
		{
			Console.WriteLine("sound: " + what + " " + sound.name + (mute || AudioListener.volume == 0 ? " (silent)" : ""));
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, so values last for one run; Unity saves them to disk.
		/// </summary>
		static Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue)
		{
			return values.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) { values[key] = value; }

		internal static void Clear() { values.Clear(); }
	}

	/// <summary>Loads the blank PNG placeholders copied beside the program under Resources/.</summary>
	public static class Resources
	{
		static Dictionary<string, Texture> loaded = new Dictionary<string, Texture>();

		public static Object Load(string path)
		{
			if (!loaded.TryGetValue(path, out Texture texture))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
				if (!File.Exists(file))
					return null;
				byte[] png = File.ReadAllBytes(file);
				texture = new Texture(path, ReadInt(png, 16), ReadInt(png, 20));
				loaded[path] = texture;
			}
			return texture;
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }

		static int ReadInt(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Console.WriteLine("url: " + url); }
	}

	public static class WWW
	{
		public static string EscapeURL(string s) { return System.Web.HttpUtility.UrlEncode(s); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }

		/// <summary>
		/// Gives "white", "gray" or "r,g,b" without alpha; Unity prints RGBA with four numbers.
		/// </summary>
		public override string ToString()
		{
			return r == 1 && g == 1 && b == 1 ? "white" : r == 0.5f && g == 0.5f && b == 0.5f ? "gray" : r + "," + g + "," + b;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	}

	public class ParticleEmitter : Component
	{
		bool emitting;

		public bool emit
		{
			get { return emitting; }
			set
			{
				if (value != emitting)
					Console.WriteLine("particles: " + gameObject.name + (value ? " on" : " off"));
				emitting = value;
			}
		}

		public void Emit() { Console.WriteLine("particles: " + gameObject.name + " emit"); }
	}

	public class EllipsoidParticleEmitter : ParticleEmitter { }
}
