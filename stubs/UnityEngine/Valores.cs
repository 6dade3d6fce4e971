// Stand-in da Unity (não é a Unity): vetores, cores, tela, tempo e entrada, só com o que src/ usa.
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1f, 1f, 1f, 1f);
		public static Color yellow => new Color(1f, 0.92f, 0.016f, 1f);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	public enum KeyCode { Z, X, F2, Escape }

	// a janela do hospedeiro antes de o jogo escolher a sua
	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool fullScreen;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Application
	{
		public static void Quit() => Motor.saiu = true;
	}

	// um quadro é um passo de física: 0,02 s
	public static class Time
	{
		/// <summary>
		/// A frame is always 0.02 s here and time is quadro × 0.02; in Unity, deltaTime varies from
		/// frame to frame.
		/// </summary>
		public static float deltaTime => 0.02f;
		public static float time => Motor.quadro * 0.02f;
	}

	public static class Input
	{
		/// <summary>
		/// Returns the held value at once, without the ramp Unity's input settings can apply.
		/// </summary>
		public static float GetAxis(string axisName) => axisName == "Horizontal" ? Motor.eixo : 0f;
		public static bool GetKeyDown(KeyCode key) => Motor.teclas.Contains(key);
		public static bool GetButtonDown(string buttonName) => Motor.botoes.Contains(buttonName);
	}
}
