// Plain stand-in of the Unity engine's built-in components and value types (a renderer and a
// device that can't be had here): they hold what the game sets; a TextMesh "renders" by printing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class MeshRenderer : Renderer { }

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D { }

	public class Camera : Behaviour
	{
		public Rect rect { get; set; }
		public float orthographicSize { get; set; }
	}

	public class TextMesh : Component
	{
		private string _text;

		public string text
		{
			get { return _text; }
			set
			{
				_text = value;
				Console.WriteLine(name + ": " + value);
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; }
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, unlike Unity, where a clip that doesn't loop stops
		/// playing by itself.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public float time { get; set; }
	}

	public class Animation : Behaviour
	{
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip { get; set; }
		public bool isPlaying { get; private set; }

		/// <summary>The scene's clip of that name, made on first request.</summary>
		public AnimationClip GetClip(string name) { return new AnimationClip { name = name }; }

		public AnimationState this[string name]
		{
			get
			{
				// An unknown name makes a new state here, unlike Unity, which gives null.
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public void Play(string name) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
