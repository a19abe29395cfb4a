// Stand-in for UnityEngine's value types and static services: vectors, colours, Mathf, Random, Debug,
// Time, Application, Input, Camera, and the attributes and enums the scripts name.
using System;
using System.IO;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public Vector2 normalized { get { float m = magnitude; return m > 0f ? this / m : zero; } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Compares components exactly, whereas Unity's Vector3 == treats vectors within a tiny
		/// distance of each other as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && v == this; }
		public override int GetHashCode() { return HashCode.Combine(x, y, z); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object o) { return o is Color c && c == this; }
		public override int GetHashCode() { return HashCode.Combine(r, g, b, a); }
	}

	public static class Mathf {
		public static int Abs(int v) { return Math.Abs(v); }
		public static float Abs(float v) { return Math.Abs(v); }
		public static float Clamp01(float v) { return v < 0f ? 0f : v > 1f ? 1f : v; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Random {
		public static int Range(int min, int max) { return max <= min ? min : Host.random.Next(min, max); }
		/// <summary>
		/// NextDouble stays below 1, so max itself never comes back, whereas Unity's float Range
		/// can return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)Host.random.NextDouble() * (max - min); }
	}

	public static class Debug {
		public static void Log(object message) { Host.Print("log: " + message); }
		public static void LogWarning(object message) { Host.Print("warning: " + message); }
		public static void LogError(object message) { Host.Print("error: " + message); }
	}

	public static class Time {
		public static float deltaTime { get { return Host.FrameTime * Host.timeScale; } }
		public static float unscaledDeltaTime { get { return Host.FrameTime; } }
		public static float time { get { return Host.time; } }
		public static float realtimeSinceStartup { get { return Host.realtime; } }
		public static float timeScale { get { return Host.timeScale; } set { Host.timeScale = value; } }
	}

	public static class Application {
		public static bool isEditor { get { return false; } }

		public static RuntimePlatform platform {
			get {
				string value = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
				// Enum.Parse is case-sensitive and throws for any name other than Android or
				// IPhonePlayer.
				return string.IsNullOrEmpty(value) ? RuntimePlatform.Android : (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), value);
			}
		}

		public static string persistentDataPath {
			get {
				string value = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				return string.IsNullOrEmpty(value) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "FishShooter") : value;
			}
		}

		public static void OpenURL(string url) { Host.Print("open url: " + url); }
	}

	public static class Input {
		public static Vector3 mousePosition { get { return Host.mousePosition; } }
		/// <summary>
		/// Only Host.Tap sets the press, and only for one frame; any button other than 0 reads
		/// false.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return Host.keyDown == key; }
	}

	public class Camera : Behaviour {
		static readonly Camera mainCamera = new Camera();
		public static Camera main { get { return mainCamera; } }
		/// <summary>
		/// No projection is applied and the point is only shifted, so screen (640, 360) gives world
		/// (0, 0) and screen (0, 0) gives (-640, -360), unlike a real Unity camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3(p.x - 640f, p.y - 360f, p.z); }
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum KeyCode { None, Backspace, Tab, Return, Escape, Space }
	public enum RuntimePlatform { Android, IPhonePlayer }
}
