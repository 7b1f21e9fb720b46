// Stand-in for the Unity engine, not the engine: renderers, text, sound and physics hold the state
// the scripts set and read; nothing is drawn, played or simulated.
using System;

namespace UnityEngine {

	public class Texture : Object {}

	public class Texture2D : Texture {

		public Texture2D (int largura, int altura){}
	}

	public class Material : Object {

		public Color color = new Color { r = 1, g = 1, b = 1, a = 1 };
		public Texture mainTexture;
	}

	public class Renderer : Component {

		Material proprio;
		// Set by the host, as the camera would see it.
		public bool isVisible;

		public Material material {
			get { return proprio ?? (proprio = new Material()); }
			set { proprio = value; }
		}
	}

	public class MeshRenderer : Renderer {}

	public class TextMesh : Component {

		public string text;
	}

	public class AudioSource : Behaviour {

		public bool isPlaying { get; private set; }

		public void Play (){
			isPlaying = true;
		}

		public void Stop (){
			isPlaying = false;
		}
	}

	public class Rigidbody : Component {

		public bool useGravity = true;
		public Vector3 velocity;

		public void AddForce (Vector3 forca){
			velocity = new Vector3(velocity.x + forca.x, velocity.y + forca.y, velocity.z + forca.z);
		}
	}

	public class Collider : Component {}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute {}
}
