// Stand-in for the Unity engine, not the engine: vectors, Mathf, Random and Time, as far as the
// scripts use them.
using System;

namespace UnityEngine {

	public struct Vector2 {

		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0f);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0f, 0f, 0f);

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		/// <summary>Moves at most maxDistanceDelta toward target, and lands on it exactly.</summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float length = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			if (length <= maxDistanceDelta || length == 0f) {
				return target;
			}
			float k = maxDistanceDelta / length;
			return new Vector3(current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
		}
	}

	public struct Quaternion {

		public static Quaternion identity => new Quaternion();
	}

	public static class Mathf {

		public static float Abs(float f) {
			return Math.Abs(f);
		}

		/// <summary>1 for zero and above, -1 below.</summary>
		public static float Sign(float f) {
			return f >= 0f ? 1f : -1f;
		}
	}

	/// <summary>One generator that the host seeds with InitState.</summary>
	public static class Random {

		static System.Random generator = new System.Random(1);

		public static void InitState(int seed) {
			generator = new System.Random(seed);
		}

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int minInclusive, int maxExclusive) {
			return generator.Next(minInclusive, maxExclusive);
		}

		/// <summary>Both bounds are included.</summary>
		public static float Range(float minInclusive, float maxInclusive) {
			return minInclusive + (maxInclusive - minInclusive) * generator.Next(16777217) / 16777216f;
		}
	}

	public static class Time {

		/// <summary>Seconds of the frame that runs; the host gives it.</summary>
		public static float deltaTime;
	}
}
