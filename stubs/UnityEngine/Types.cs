// Stand-in for the Unity engine (not the real engine): time, input, player prefs, application,
// screen, math, audio, assets and the web request, with only the members that src/ and the example call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
	}

	public enum KeyCode { None, Escape, J }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Save does nothing in this stub, unlike Unity, where it writes the prefs to disk; here
		/// they reach a file only through Write.
		/// </summary>
		public static void Save() { }

		/// <summary>Every key and value, one "key = value" a line, sorted.</summary>
		public static IEnumerable<string> Lines() { return values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + " = " + Text(p.Value)); }

		// The file keeps a line a key: key, a tab, i/f/s for the type, a tab, the value.
		public static void Load(string path)
		{
			if (!File.Exists(path)) return;
			foreach (string[] p in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
				values[p[0]] = p[1] == "i" ? int.Parse(p[2]) : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
		}
		public static void Write(string path)
		{
			File.WriteAllLines(path, values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Text(p.Value)));
		}
		static string Text(object value) { return Convert.ToString(value, CultureInfo.InvariantCulture); }
	}

	public enum SystemLanguage { English, German, Turkish }

	public static class Application
	{
		public static string loadedLevelName = "";
		/// <summary>
		/// Any culture other than Turkish or German reads as English here, while Unity reports the
		/// device's language from a much longer list.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
				return code == "tr" ? SystemLanguage.Turkish : code == "de" ? SystemLanguage.German : SystemLanguage.English;
			}
		}
		/// <summary>
		/// This prints the URL instead of opening it as Unity does, so tests find links in the
		/// captured output.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		public static int width, height;
		/// <summary>
		/// The fullscreen argument is ignored here, unlike Unity, which applies it.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class QualitySettings
	{
		static int level;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = index; }
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		/// <summary>A critically damped spring toward target that takes about smoothTime to arrive.</summary>
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
		{
			float omega = 2f / smoothTime, dt = Time.deltaTime, x = omega * dt;
			float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			Vector3 change = current - target;
			Vector3 temp = (currentVelocity + omega * change) * dt;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			return target + (change + temp) * decay;
		}
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1;
			double angle = Math.Acos(Math.Min(1, Math.Abs(dot))), s = Math.Sin(angle);
			double wa = s < 1e-5 ? 1 - t : Math.Sin((1 - t) * angle) / s, wb = sign * (s < 1e-5 ? t : Math.Sin(t * angle) / s);
			return new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
		}

		/// <summary>The rotation whose forward axis points along forward, with no roll.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			double yaw = Math.Atan2(forward.x, forward.z) / 2, pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
			return new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
		}
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2}, {3:F2})", x, y, z, w); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class Sprite : Object { }
	public class Material : Object { public Color color = Color.white; }
	public class Collider : Component { }
	public class Collision { }
	public class Animator : Behaviour { }

	public class Animation : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A real HTTP GET (it honours http_proxy); a coroutine that yields it goes on once it is done.</summary>
	public class WWW
	{
		readonly Task<string> request;
		public string error;

		public WWW(string url)
		{
			request = Task.Run(async () =>
			{
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(3) })
				{
					HttpResponseMessage response = await client.GetAsync(url);
					response.EnsureSuccessStatusCode();
					return await response.Content.ReadAsStringAsync();
				}
			});
		}

		internal void Finish()
		{
			try { request.Wait(); }
			catch (AggregateException e) { error = e.InnerException.Message; }
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// Neither value changes what LoadScene does in this stub: every load replaces the scene,
	/// unlike Unity, where Additive keeps the loaded scenes.
	/// </summary>
	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		/// <summary>The scene loads at the end of the current frame.</summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { Engine.sceneToLoad = sceneName; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.black;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Toggle : Behaviour { public bool isOn; }
	public class Slider : Behaviour { public float value; }
}

namespace UnityEngine
{
	public class Canvas : Behaviour { }
}
