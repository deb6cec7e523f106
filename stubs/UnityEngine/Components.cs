// Plain stand-in for the Unity engine (not Unity itself): the built-in components that the game's
// scripts use. Nothing is rendered, animated or heard: state is kept, and a sound prints what plays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The first enabled camera tagged MainCamera, else null.
		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); } }
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Color color = Color.white;

		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }

		public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 offset) ? offset : Vector2.zero; }
	}

	public class Renderer : Component
	{
		private Material ownMaterial;

		public bool enabled = true;
		public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } }
		public Material[] materials { get { return new[] { material }; } }
	}

	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider
	{
		// The ground is flat and everywhere.
		public bool isGrounded { get { return true; } }

		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public class Collision
	{
		public Collision(Collider collider) { this.collider = collider; }

		public Collider collider { get; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		private const float nearRay = 1f;

		// A plain test: the nearest enabled collider of an active object whose centre lies ahead within
		// maxDistance and within one unit of the ray.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			Vector3 ray = direction.normalized;
			float nearest = float.MaxValue;
			hitInfo = new RaycastHit();
			foreach (Collider c in Object.FindObjectsOfType<Collider>().Where(c => c.enabled))
			{
				Vector3 toCentre = c.transform.position - origin;
				float along = Vector3.Dot(toCentre, ray);
				if (along > 0 && along <= maxDistance && along < nearest && (toCentre - ray * along).magnitude <= nearRay)
				{
					nearest = along;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
	}

	public class ParticleSystem : Component
	{
		private readonly float startTime = Time.time;

		public float duration = 5f;

		public bool IsAlive() { return Time.time < startTime + duration; }
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}
}
