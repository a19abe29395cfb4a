// Stand-in for the built-in Unity components the scripts use: audio, animator, sprite renderer,
// colliders (2D shapes for the physics step in Host) and Rigidbody2D.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;

		public void Play() { Host.Print("music: " + clip + " (volume " + volume + ")"); }

		public void PlayOneShot(AudioClip shot) {
			if (volume > 0f) {
				Host.Print("sound: " + shot);
			}
		}
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class SpriteRenderer : Component {
		public Color color = Color.white;
	}

	public class Collider : Behaviour {
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
	}

	public class Collider2D : Behaviour {
		/// <summary>
		/// Only circle and box pairs are tested, by position and size alone, with no offset, scale
		/// or rotation, unlike Unity; a PolygonCollider2D never overlaps anything here.
		/// </summary>
		internal bool Overlaps(Collider2D other) {
			Vector3 a = transform.position, b = other.transform.position;
			if (this is CircleCollider2D c && other is CircleCollider2D d) {
				return Vector3.Distance(a, b) <= c.radius + d.radius;
			}
			if (this is BoxCollider2D box && other is BoxCollider2D box2) {
				return Math.Abs(a.x - b.x) <= (box.size.x + box2.size.x) / 2f && Math.Abs(a.y - b.y) <= (box.size.y + box2.size.y) / 2f;
			}
			if (this is BoxCollider2D && other is CircleCollider2D) {
				return other.Overlaps(this);
			}
			if (this is CircleCollider2D circle && other is BoxCollider2D area) {
				float dx = Math.Max(Math.Abs(a.x - b.x) - area.size.x / 2f, 0f);
				float dy = Math.Max(Math.Abs(a.y - b.y) - area.size.y / 2f, 0f);
				return dx * dx + dy * dy <= circle.radius * circle.radius;
			}
			return false;
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1f, 1f);
	}

	public class PolygonCollider2D : Collider2D {
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}
}
