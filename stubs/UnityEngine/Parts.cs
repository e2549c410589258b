// Stand-in for the Unity engine: raycasts against box colliders, and the parts that only keep state,
// since nothing here simulates physics, plays sound or renders.
using System;

namespace UnityEngine
{
	public static class Physics
	{
		/// <summary>Nearest hit along the ray on the axis-aligned box colliders of active objects. A ray that
		/// starts inside a box does not hit it.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float best = float.MaxValue;
			foreach (var g in GameObject.scene)
				foreach (var c in g.components)
					if (c is BoxCollider box && g.activeInHierarchy)
					{
						// The box is placed from the object's position plus center only, so it
						// stays axis-aligned and unscaled; Unity's box collider turns and scales
						// with its transform.
						Vector3 centre = box.transform.position + box.center, half = box.size * 0.5f, min = centre - half, max = centre + half;
						float near = 0, far = float.MaxValue;
						bool inside = true;
						for (int i = 0; i < 3; i++)
						{
							if (direction[i] == 0)
							{
								if (origin[i] < min[i] || origin[i] > max[i]) far = -1;
								continue;
							}
							float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
							inside &= Math.Min(t1, t2) < 0;
							near = Math.Max(near, Math.Min(t1, t2));
							far = Math.Min(far, Math.Max(t1, t2));
						}
						if (!inside && near <= far && near < best)
						{
							best = near;
							hitInfo = new RaycastHit { collider = box };
						}
					}
			return hitInfo.collider != null;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	/// <summary>
	/// Holds values only: velocity is never applied to the transform here, while Unity's physics
	/// moves the body by it.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		public Vector3 velocity;
	}

	public struct WheelFrictionCurve
	{
		public float stiffness;
		public override string ToString() => "stiffness " + stiffness;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1 };
		public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1 };
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class Camera : Behaviour { }

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
		public Vector4[] tangents = new Vector4[0];
		public int[] triangles = new int[0];
		public Color[] colors = new Color[0];
		public Vector2[] uv = new Vector2[0];
		public void Clear() => (vertices, normals, tangents, triangles, colors, uv) = (new Vector3[0], new Vector3[0], new Vector4[0], new int[0], new Color[0], new Vector2[0]);
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class MeshRenderer : Component { }

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}
}
