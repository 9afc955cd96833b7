// Stand-in for Unity (UnityEngine): the components and assets the scripts use. State is kept; nothing is drawn,
// and physics is only gravity and forces on a Rigidbody2D's velocity. Sounds played and stopped go to the host log.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine {

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1, angularVelocity;
		Vector2 force;

		/// A force acts for one physics step, on a mass of 1.
		public void AddForce(Vector2 force) {
			this.force.x += force.x;
			this.force.y += force.y;
		}

		internal void Step() {
			velocity.x += force.x * Engine.deltaTime;
			velocity.y += (force.y - 9.81f * gravityScale) * Engine.deltaTime;
			force = new Vector2();
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public PhysicsMaterial2D sharedMaterial;
	}

	public class PhysicsMaterial2D : Object {
		public float bounciness;
	}

	public class Renderer : Component {
		public int sortingLayerID, sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class ParticleSystem : Component {
		public Renderer renderer = new Renderer();
	}

	public class Sprite : Object {
		public Texture2D texture;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	public class Texture2D : Object {
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		/// Takes the width and height of PNG data; false, the texture unchanged, when the data is no PNG.
		public bool LoadImage(byte[] data) {
			if (data.Length <= 24 || Encoding.ASCII.GetString(data, 1, 3) != "PNG")
				return false;
			width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
			height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
			return true;
		}
	}

	public class Animator : Behaviour {
		public Dictionary<string, bool> parameters = new Dictionary<string, bool>();
		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
	}

	public class AudioSource : Behaviour {
		public bool loop, isPlaying;
		public void Play() { isPlaying = true; Engine.log.Add("AudioSource.Play(" + name + ")"); }
		public void Stop() { isPlaying = false; Engine.log.Add("AudioSource.Stop(" + name + ")"); }
	}

	/// An orthographic camera at the origin, ten units high.
	public class Camera : Behaviour {
		/// <summary>
		/// Takes any object with a Camera, unlike Unity, which needs the MainCamera tag.
		/// </summary>
		public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		/// <summary>
		/// Gives a default ray whatever the position, unlike Unity, whose ray passes through that
		/// screen point.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) => new Ray();
		public Vector3 ViewportToWorldPoint(Vector3 p) => new Vector3((p.x - 0.5f) * 10f * Screen.width / Screen.height, (p.y - 0.5f) * 10f, p.z);
	}
}
