// Stand-in for Unity's rendering and animation components (engine stand-in): cameras, renderers, materials, sprites, legacy particles, Animator and Animation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Camera.main here is the first enabled Camera on any object FindGameObjectsWithTag returns
	/// for MainCamera. The ray and screen mappings use only the field of view and Screen's width
	/// and height.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float farClipPlane = 1000f;

		// the first enabled camera on an active object tagged MainCamera
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled)
						return c;
				}
				return null;
			}
		}

		float TanHalf { get { return (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = v.z * TanHalf;
			return new Vector3((v.x / (h * Aspect) + 1) * 0.5f * Screen.width, (v.y / h + 1) * 0.5f * Screen.height, v.z);
		}

		public Ray ScreenPointToRay(Vector3 p) {
			Vector3 v = new Vector3((p.x / Screen.width * 2 - 1) * TanHalf * Aspect, (p.y / Screen.height * 2 - 1) * TanHalf, 1);
			return new Ray(transform.position, transform.rotation * v);
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Renderer : Component
	{
		Material mat;
		public bool enabled { get; set; } = true;
		/// <summary>
		/// Here isVisible only means enabled and active in the hierarchy. In Unity it is true only
		/// while some camera renders the object.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Material material {
			get { return mat ?? (mat = new Material()); }
			set { mat = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class ParticleRenderer : Renderer
	{
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public int particleCount { get; private set; }
		public void Emit() { particleCount++; }
	}

	public class EllipsoidParticleEmitter : ParticleEmitter
	{
	}

	public class Animator : Behaviour
	{
		List<string> trueBools = new List<string>();
		public float speed = 1f;
		public void SetBool(string name, bool value) {
			trueBools.Remove(name);
			if (value)
				trueBools.Add(name);
		}
		public bool GetBool(string name) { return trueBools.Contains(name); }
	}

	public enum WrapMode { Loop = 2 }

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		public WrapMode wrapMode;

		public AnimationState this[string name] {
			get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; }
		}

		public void AddClip(AnimationClip clip, string newName) {
			states[newName] = new AnimationState();
		}

		public bool Play(string animation) {
			if (!states.ContainsKey(animation))
				return false;
			playing = animation;
			return true;
		}

		/// <summary>
		/// Nothing here ever stops a clip, so IsPlaying stays true for the last name Play accepted.
		/// In Unity it turns false once a non-looping clip has finished.
		/// </summary>
		public bool IsPlaying(string name) { return playing == name; }
	}
}
