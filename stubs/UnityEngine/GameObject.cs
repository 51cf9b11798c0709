// A stand-in for the Unity engine, not the engine: scene objects and the components the scripts use.
// A component exists from its first use. Nothing is drawn or heard: sound, light, particles and
// animation keep what is set, and a texture is a blank placeholder named after the object it came from.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public string tag;
		public Transform transform = new Transform();
		Dictionary<Type, object> components = new Dictionary<Type, object>();

		// An object the loaded scene does not hold yet is made at its first Find.
		public static GameObject Find(string name)
		{
			GameObject found = Engine.objects.Find(o => o.name == name);
			if (found == null) Engine.objects.Add(found = new GameObject { name = name });
			return found;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(o => o.tag == tag).ToArray();
		}

		public T GetComponent<T>() where T : class
		{
			object component;
			components.TryGetValue(typeof(T), out component);
			return (T)component;
		}

		T Made<T>() where T : class, new()
		{
			if (GetComponent<T>() == null) components[typeof(T)] = new T();
			return GetComponent<T>();
		}

		public GUIText guiText { get { return Made<GUIText>(); } }
		public GUITexture guiTexture
		{
			get
			{
				if (GetComponent<GUITexture>() == null) Made<GUITexture>().texture = new Texture { name = name };
				return Made<GUITexture>();
			}
		}
		public AudioSource audio { get { return Made<AudioSource>(); } }
		public Animation animation { get { return Made<Animation>(); } }
		public ParticleEmitter particleEmitter { get { return Made<ParticleEmitter>(); } }
		public ParticleSystem particleSystem { get { return Made<ParticleSystem>(); } }
		public Renderer renderer { get { return Made<Renderer>(); } }
		public Light light { get { return Made<Light>(); } }
	}

	public class GUIText
	{
		public string text = "";
		public int fontSize;
		public bool enabled = true;
	}

	public class GUITexture
	{
		public Texture texture;
		public bool enabled = true;
	}

	public class Texture
	{
		public string name;
	}

	// No object has a parent here, so its local position is its position.
	public class Transform
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 localPosition
		{
			get { return position; }
			set { position = value; }
		}

		public void Rotate(Vector3 axis, float angle)
		{
			N.Vector3 around = N.Vector3.Normalize(new N.Vector3(axis.x, axis.y, axis.z));
			rotation.value *= N.Quaternion.CreateFromAxisAngle(around, angle * Mathf.PI / 180);
		}

		// Turns the forward axis (+z) to the point, the world's up kept.
		public void LookAt(Vector3 point)
		{
			float dx = point.x - position.x, dy = point.y - position.y, dz = point.z - position.z;
			rotation.value = N.Quaternion.CreateFromYawPitchRoll((float)Math.Atan2(dx, dz), -(float)Math.Atan2(dy, Math.Sqrt(dx * dx + dz * dz)), 0);
		}
	}

	public class AudioSource
	{
		public float pan;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Animation
	{
		public string played;

		public void Play(string animation)
		{
			played = animation;
		}
	}

	public class ParticleEmitter
	{
		public void Emit(int count)
		{
		}
	}

	public class ParticleSystem
	{
		public float startSpeed;

		public void Emit(int count)
		{
		}
	}

	public class Renderer
	{
		public Material material = new Material();
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Light
	{
		public bool enabled = true;
		public float intensity = 1;
	}
}
