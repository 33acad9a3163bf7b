// Stand-in for the Unity engine (UnityEngine): Vector3, Random, AnimationCurve and Keyframe.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 one
		{
			get { return new Vector3(1, 1, 1); }
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>min to max - 1.</summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	/// <summary>A key of an animation curve; nothing evaluates curves here (see UITweener).</summary>
	public struct Keyframe
	{
		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
		}
	}

	public class AnimationCurve
	{
		public AnimationCurve(params Keyframe[] keys)
		{
		}
	}
}
