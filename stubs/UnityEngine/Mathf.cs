// Stand-in for the Unity engine's Mathf, Random, AnimationCurve (linear between keys) and LayerMask.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float InverseLerp(float a, float b, float value) { return a != b ? Clamp01((value - a) / (b - a)) : 0f; }

		public static bool Approximately(float a, float b)
		{
			// The tolerance never drops below 1e-6, so 0 and 5e-7 count as equal here, while
			// Unity's tolerance shrinks with the values' size.
			return Math.Abs(a - b) <= 1e-6f * Math.Max(1f, Math.Max(Math.Abs(a), Math.Abs(b)));
		}

		public static float PingPong(float t, float length)
		{
			t -= Floor(t / (length * 2)) * length * 2;
			return length - Math.Abs(t - length);
		}

		// Exact critically damped spring towards target, settling in about smoothTime; Time.deltaTime per call.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			float dt = Time.deltaTime, w = 2f / Math.Max(0.0001f, smoothTime), c = current - target;
			float e = (float)Math.Exp(-w * dt), k = (currentVelocity + w * c) * dt;
			currentVelocity = (currentVelocity - w * k) * e;
			float output = target + (c + k) * e;
			if (target - current > 0 == output > target)
			{
				currentVelocity = 0;
				return target;
			}
			return output;
		}
	}

	public static class Random
	{
		/// <summary>
		/// The fixed seed 0 makes every run, and every run after Reset, draw the same numbers,
		/// while Unity starts from a varying seed.
		/// </summary>
		static System.Random rng = new System.Random(0);

		internal static void Reset() { rng = new System.Random(0); }

		public static float value { get { return rng.Next(16777217) / 16777216f; } }

		public static int Range(int min, int max) { return min < max ? rng.Next(min, max) : min > max ? rng.Next(max + 1, min + 1) : min; }

		public static float Range(float min, float max) { return min + (max - min) * value; }
	}

	[Serializable]
	public struct Keyframe
	{
		public float time, value;
	}

	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;

		public float Evaluate(float time)
		{
			if (keys == null || keys.Length == 0)
				return 0;
			Keyframe[] k = (Keyframe[])keys.Clone();
			Array.Sort(k, (p, q) => p.time.CompareTo(q.time));
			if (time <= k[0].time)
				return k[0].value;
			for (int i = 1; i < k.Length; i++)
				if (time <= k[i].time)
					return k[i - 1].value + (k[i].value - k[i - 1].value) * (time - k[i - 1].time) / (k[i].time - k[i - 1].time);
			return k[k.Length - 1].value;
		}
	}

	[Serializable]
	public struct LayerMask
	{
		// The project's layer names; a name first asked for gets the next free user layer (8..31).
		static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 } };

		public int value;

		public static int NameToLayer(string layerName)
		{
			// An unknown name takes a new layer here, while Unity returns -1 for any name not
			// defined in the project.
			if (!layers.TryGetValue(layerName, out int layer))
			{
				layer = layers.Count + 3;
				if (layer > 31)
					return -1;
				layers[layerName] = layer;
			}
			return layer;
		}

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}
}
