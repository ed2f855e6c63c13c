// Stand-in for the Unity engine (UnityEngine): the frame that the host runs, Time, Input, Debug,
// Application, Resources (prefab files and placeholder assets), WWW, and the plain components.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static readonly List<Object> destroyQueue = new List<Object>();
		public static int frameCount { get; private set; }

		static MonoBehaviour[] behaviours() => GameObject.all.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

		static void each(string message)
		{
			foreach (MonoBehaviour m in behaviours())
				if (m.running)
					m.send(message, null);
		}

		// one frame: pending Starts, FixedUpdate, the physics step, Update, coroutines, LateUpdate, destroys
		public static void RunFrame()
		{
			Time.time = frameCount * Time.deltaTime;
			foreach (MonoBehaviour m in behaviours())
			{
				if (m.running && !m.started)
				{
					m.started = true;
					m.send("Start", null);
				}
			}
			// FixedUpdate and the physics step run exactly once a frame in this stub, unlike
			// Unity, where they run as often as fixed steps fit into the frame.
			each("FixedUpdate");
			Physics2D.step(Time.deltaTime);
			each("Update");
			foreach (Animator a in Object.FindObjectsOfType<Animator>())
				a.time += Time.deltaTime;
			foreach (MonoBehaviour m in behaviours())
				m.runCoroutines();
			each("LateUpdate");
			while (destroyQueue.Count > 0)
			{
				Object[] list = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in list)
					o.destroyNow();
			}
			Input.endFrame();
			frameCount++;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Always 0.02 in this stub, unlike Unity, where deltaTime is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime => 0.02f;
		public static float time { get; internal set; }
	}

	public static class Input
	{
		static bool held, down, up;
		public static Vector3 mousePosition;
		/// <summary>
		/// Only button 0 can be pressed in this stub, while Unity also reports the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static void PressMouse() { held = down = true; }
		public static void ReleaseMouse() { held = false; up = true; }
		internal static void endFrame() { down = up = false; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) {}
	}

	public static class Gizmos
	{
		public static void DrawWireCube(Vector3 center, Vector3 size) {}
	}

	public static class Application
	{
		public static string dataPath = Path.Combine(AppContext.BaseDirectory, "Assets");
		/// <summary>
		/// A settable field in this stub, while in Unity the path is read-only and set by the
		/// platform.
		/// </summary>
		public static string persistentDataPath = Environment.CurrentDirectory;
		public static string streamingAssetsPath => dataPath + "/StreamingAssets";
		public static string openedURL { get; private set; }

		public static void OpenURL(string url)
		{
			// The URL is only recorded and logged here, while Unity hands it to the system to
			// open.
			openedURL = url;
			Debug.Log("OpenURL: " + url);
		}
	}

	public static class Resources
	{
		static readonly Dictionary<(Type, string), Object> loaded = new Dictionary<(Type, string), Object>();

		// a file under Application.dataPath/Resources: a prefab for a GameObject, else any extension
		public static T Load<T>(string path) where T : Object
		{
			if (loaded.TryGetValue((typeof(T), path), out Object o))
				return (T)o;
			string full = Path.Combine(Application.dataPath, "Resources", path);
			string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
			string file = !Directory.Exists(dir) ? null : typeof(T) == typeof(GameObject)
				? (File.Exists(full + ".prefab") ? full + ".prefab" : null)
				: Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name);
			if (file == null)
				return null;
			// Any other asset type is an empty object of that type, with no file content read,
			// unlike Unity, which loads the asset's data.
			if (typeof(T) == typeof(GameObject))
				o = Prefab.read(file);
			else if (typeof(T) == typeof(Sprite))
				o = Sprite.Create(Texture2D.read(File.ReadAllBytes(file)), default, default);
			else
				o = (Object)Activator.CreateInstance(typeof(T), true);
			o.name = name;
			return (T)(loaded[(typeof(T), path)] = o);
		}
	}

	// a prefab file: one object a line, two spaces of indent a level,
	// "Name [inactive] [tag=T] [layer=N] [position=x,y,z] [scale=x,y,z]: Component Component(field=value ...)"
	static class Prefab
	{
		static readonly Regex component = new Regex(@"(\w+)(?:\(([^)]*)\))?"), field = new Regex("(\\w+)=(\"[^\"]*\"|\\S+)");

		internal static GameObject read(string file)
		{
			List<GameObject> levels = new List<GameObject>();
			foreach (string line in File.ReadAllLines(file).Where(l => l.Trim().Length > 0))
			{
				int depth = (line.Length - line.TrimStart().Length) / 2, colon = line.IndexOf(':');
				string[] head = line.Substring(0, colon < 0 ? line.Length : colon).Trim().Split(' ');
				GameObject g = new GameObject(head[0], true);
				foreach (string flag in head.Skip(1))
				{
					string[] kv = flag.Split('=');
					switch (kv[0])
					{
						case "inactive": g.active = false; break;
						case "tag": g.tag = kv[1]; break;
						case "layer": g.layer = int.Parse(kv[1]); break;
						case "position": g.transform.localPosition = (Vector3)value(typeof(Vector3), kv[1]); break;
						case "scale": g.transform.localScale = (Vector3)value(typeof(Vector3), kv[1]); break;
					}
				}
				if (depth > 0)
				{
					g.transform.parentRaw = levels[depth - 1].transform;
					levels[depth - 1].transform.children.Add(g.transform);
				}
				levels.RemoveRange(depth, levels.Count - depth);
				levels.Add(g);
				foreach (Match m in component.Matches(colon < 0 ? "" : line.Substring(colon + 1)))
				{
					Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
						.First(t => t.Name == m.Groups[1].Value && typeof(Component).IsAssignableFrom(t));
					Component c = g.AddComponent(type);
					foreach (Match f in field.Matches(m.Groups[2].Value))
					{
						MemberInfo member = type.GetMember(f.Groups[1].Value).First();
						if (member is FieldInfo fi)
							fi.SetValue(c, value(fi.FieldType, f.Groups[2].Value));
						else
							((PropertyInfo)member).SetValue(c, value(((PropertyInfo)member).PropertyType, f.Groups[2].Value));
					}
				}
			}
			return levels[0];
		}

		static object value(Type type, string text)
		{
			text = text.Trim('"');
			if (type == typeof(Vector3) || type == typeof(Vector2))
			{
				float[] f = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				Vector3 v = new Vector3(f[0], f[1], f.Length > 2 ? f[2] : 0);
				return type == typeof(Vector2) ? (object)(Vector2)v : v;
			}
			return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
	}

	// file:// URLs and paths read the file; http(s) is a real GET with a short time-out
	public class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(3) };
		public readonly string error;
		public readonly byte[] bytes;

		/// <summary>
		/// Loads inside the constructor, blocking for up to three seconds, while Unity's WWW loads
		/// in the background.
		/// </summary>
		public WWW(string url)
		{
			try
			{
				if (url.StartsWith("http://") || url.StartsWith("https://"))
				{
					HttpResponseMessage response = http.GetAsync(url).GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
					else
						bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				}
				else
					bytes = File.ReadAllBytes(url.StartsWith("file://") ? new Uri(url).LocalPath : url);
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		public string text => bytes == null ? "" : Encoding.UTF8.GetString(bytes);
		public Texture2D texture => Texture2D.read(bytes ?? new byte[0]);
	}

	public class Texture2D : Object
	{
		public readonly int width, height;
		byte[] png;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// the size from a PNG header
		internal static Texture2D read(byte[] data)
		{
			bool isPng = data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
			Func<int, int> at = i => data[i] << 24 | data[i + 1] << 16 | data[i + 2] << 8 | data[i + 3];
			return new Texture2D(isPng ? at(16) : 0, isPng ? at(20) : 0) { png = isPng ? data : null };
		}

		/// <summary>
		/// Returns the bytes the texture was read from, or null for other data or a texture made by
		/// size, unlike Unity, which encodes the pixels.
		/// </summary>
		public byte[] EncodeToPNG() => png;
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
			new Sprite { texture = texture, rect = rect.width > 0 ? rect : new Rect(0, 0, texture.width, texture.height), name = texture.name };
	}

	public class AudioClip : Object {}
	public class RuntimeAnimatorController : Object {}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Material() {}
		public Material(Material source) { color = source.color; mainTextureOffset = source.mainTextureOffset; name = source.name; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial = new Material();
		public string sortingLayerName = "Default";
		bool own;

		// as Unity: the first use of material gives this renderer a copy of its own
		public Material material
		{
			get
			{
				if (!own)
				{
					sharedMaterial = new Material(sharedMaterial);
					own = true;
				}
				return sharedMaterial;
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer {}
	public class ParticleSystemRenderer : Renderer {}
	public class MeshFilter : Component {}

	public class ParticleSystem : Component
	{
		public float startSize = 1;
		public void Play() => Debug.Log("Particles " + name + " play at " + transform.position + ", size " + startSize);
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		/// <summary>
		/// The camera's enabled flag is not checked here, while Unity's Camera.main picks only an
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void PlayOneShot(AudioClip clip) => Debug.Log("Audio " + clip.name);
		public void Play() { if (clip) Debug.Log("Audio " + clip.name); }
	}

	// plain states: a bool that turns true enters the state of that name; one-second clips
	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools;
		Dictionary<string, float> floats;
		string state = "";
		internal float time;
		public RuntimeAnimatorController runtimeAnimatorController;

		public void SetBool(string name, bool value)
		{
			bools ??= new Dictionary<string, bool>();
			bools.TryGetValue(name, out bool was);
			bools[name] = value;
			if (value && !was)
			{
				state = name;
				time = 0;
			}
		}

		public void SetFloat(string name, float value) => (floats ??= new Dictionary<string, float>())[name] = value;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state, time);

		// as Unity: a deactivated animator starts again from its defaults
		internal override void deactivated()
		{
			bools = null;
			floats = null;
			state = "";
			time = 0;
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		public readonly float normalizedTime;
		internal AnimatorStateInfo(string state, float time) { this.state = state; normalizedTime = time; }
		public bool IsName(string name) => name == state;
	}
}
