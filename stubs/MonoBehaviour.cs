// Stand-in for the Unity engine, not the engine: the scripts' lifecycle, messages and coroutines,
// and Host, the one call by which the host program steps frames.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class MonoBehaviour : Behaviour {

		class Rotina {
			public IEnumerator passos;
			public int quadro;
			public double ate;
		}

		List<Rotina> rotinas = new List<Rotina>();
		bool acordado;
		internal bool ligado;
		internal bool iniciado;

		/// <summary>
		/// Awake once when the object is first active, then OnEnable or OnDisable when the object's
		/// state or enabled changes; a deactivated object loses its coroutines.
		/// </summary>
		internal void Atualizar (){
			if(!gameObject.active) rotinas.Clear();
			if(gameObject.active && !acordado){
				acordado = true;
				Chamar("Awake");
			}
			bool deve = gameObject.active && enabled;
			if(deve == ligado) return;
			ligado = deve;
			Chamar(deve ? "OnEnable" : "OnDisable");
		}

		internal void Chamar (string nome, object valor = null){
			var metodo = GetType().GetMethod(nome, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(metodo == null) return;
			var retorno = metodo.Invoke(this, metodo.GetParameters().Length == 0 ? null : new[] { valor });
			if(retorno is IEnumerator) StartCoroutine((IEnumerator)retorno);
		}

		public void StartCoroutine (IEnumerator passos){
			var rotina = new Rotina { passos = passos };
			rotinas.Add(rotina);
			Avancar(rotina);
		}

		public void StopAllCoroutines (){
			rotinas.Clear();
		}

		void Avancar (Rotina rotina){
			if(!rotina.passos.MoveNext()){
				rotinas.Remove(rotina);
				return;
			}
			var espera = rotina.passos.Current as WaitForSeconds;
			rotina.quadro = Time.quadro;
			rotina.ate = Time.agora + (espera != null ? espera.segundos : 0);
		}

		// yield return null resumes on the next frame, WaitForSeconds once that much scaled time has passed.
		internal void Continuar (){
			foreach(var rotina in rotinas.ToArray())
				if(rotinas.Contains(rotina) && Time.quadro > rotina.quadro && Time.agora >= rotina.ate)
					Avancar(rotina);
		}
	}

	public class WaitForSeconds {

		internal float segundos;

		public WaitForSeconds (float segundos){
			this.segundos = segundos;
		}
	}

	public static class Host {

		/// <summary>
		/// Plays frames of passo seconds each: Start before a script's first Update, then
		/// FixedUpdate and Update of the enabled scripts of active objects, then the coroutines.
		/// </summary>
		public static void Step (int quadros = 1, float passo = 0.02f){
			for(var q = 0; q < quadros; q++){
				Time.quadro++;
				Time.deltaTime = passo * Time.timeScale;
				Time.agora += Time.deltaTime;
				foreach(var script in Scripts())
					if(script.ligado && !script.iniciado){
						script.iniciado = true;
						script.Chamar("Start");
					}
				foreach(var script in Scripts()) if(script.ligado) script.Chamar("FixedUpdate");
				foreach(var script in Scripts()) if(script.ligado) script.Chamar("Update");
				foreach(var script in Scripts()) if(script.gameObject.active) script.Continuar();
			}
		}

		static List<MonoBehaviour> Scripts (){
			var scripts = new List<MonoBehaviour>();
			foreach(var go in GameObject.cena.ToArray()) scripts.AddRange(go.Scripts());
			return scripts;
		}
	}
}
