// Stand-in for the Unity engine, not the engine: objects and components of a flat scene, with only
// the members the scripts call. Activation drives the lifecycle of the scripts (see MonoBehaviour.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destruido;

		// False for null and for a destroyed object, as the engine's checks like if(!config) expect.
		public static implicit operator bool (Object objeto){
			return objeto != null && !objeto.destruido;
		}

		public static void Destroy (Object objeto){
			var go = (GameObject)objeto;
			go.SetActive(false);
			go.destruido = true;
			foreach(var componente in go.componentes) componente.destruido = true;
			GameObject.cena.Remove(go);
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}

	public class Behaviour : Component {

		bool habilitado = true;

		public bool enabled {
			get { return habilitado; }
			set {
				if(habilitado == value) return;
				habilitado = value;
				var script = this as MonoBehaviour;
				if(script != null) script.Atualizar();
			}
		}
	}

	public sealed class GameObject : Object {

		internal static List<GameObject> cena = new List<GameObject>();
		internal List<Component> componentes = new List<Component>();
		bool ativo = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string nome){
			name = nome;
			transform = (Transform)AddComponent(typeof(Transform));
			cena.Add(this);
		}

		public bool active { get { return ativo; } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }

		public Component GetComponent (Type tipo){
			return componentes.Find(tipo.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public Component AddComponent (Type tipo){
			var componente = (Component)Activator.CreateInstance(tipo);
			componente.gameObject = this;
			componentes.Add(componente);
			var script = componente as MonoBehaviour;
			if(script != null) script.Atualizar();
			return componente;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public void SetActive (bool valor){
			if(ativo == valor || destruido) return;
			ativo = valor;
			foreach(var script in Scripts()) script.Atualizar();
		}

		/// <summary>
		/// Calls the method on every script of an active object, disabled ones too; one that
		/// returns IEnumerator runs as a coroutine.
		/// </summary>
		public void SendMessage (string metodo, object valor = null){
			if(!ativo) return;
			foreach(var script in Scripts()) script.Chamar(metodo, valor);
		}

		internal MonoBehaviour[] Scripts (){
			return componentes.OfType<MonoBehaviour>().ToArray();
		}
	}

	public enum Space { World, Self }

	public class Transform : Component {

		// The scene is flat, so the local pose is the world pose.
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 localPosition {
			get { return position; }
			set { position = value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.Euler(); }
			set { rotation = Quaternion.DeEuler(value); }
		}

		public void Rotate (Vector3 angulos, Space espaco){
			var giro = Quaternion.DeEuler(angulos);
			rotation = espaco == Space.Self ? Quaternion.Produto(rotation, giro) : Quaternion.Produto(giro, rotation);
		}
	}
}
