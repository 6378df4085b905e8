// Stand-in for Unity's built-in components and assets (audio, animator, physics, camera, sprites,
// GUIText): only the members the scripts call. Sounds are printed. Not Unity's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class Texture : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;

		public void Play() { Debug.Log("Sound: " + clip + " plays, volume " + volume); }
		public void Stop() { Debug.Log("Sound: " + clip + " stops"); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			Debug.Log("Sound: " + clip + " at " + position + ", volume " + volume);
		}
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }

		public Collision(GameObject other) { gameObject = other; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Camera : Behaviour
	{
		/// <summary>The camera of the first active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}
}
