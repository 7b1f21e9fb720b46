// Stand-in for the Unity engine, not the engine: time, keyboard, cursor, the hosting page and
// saved preferences, kept in memory for the life of the process.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {

		internal static int quadro;
		internal static double agora;

		// The frame's step times timeScale.
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Return, LeftShift, RightShift }

	public static class Input {

		static HashSet<KeyCode> apertadas = new HashSet<KeyCode>();
		static Dictionary<KeyCode, int> descidas = new Dictionary<KeyCode, int>();

		public static bool GetKey (KeyCode tecla){
			return apertadas.Contains(tecla);
		}

		// True only in the frame after the host pressed the key.
		public static bool GetKeyDown (KeyCode tecla){
			int quadro;
			return descidas.TryGetValue(tecla, out quadro) && quadro == Time.quadro;
		}

		public static void Press (KeyCode tecla){
			if(apertadas.Add(tecla)) descidas[tecla] = Time.quadro + 1;
		}

		public static void Release (KeyCode tecla){
			apertadas.Remove(tecla);
		}
	}

	public static class Screen {

		public static bool showCursor = true;
	}

	public static class Application {

		public static bool isPlaying = true;

		// Stands in for the hosting web page: the call is only printed.
		public static void ExternalCall (string funcao, params object[] argumentos){
			Console.WriteLine("ExternalCall " + funcao + "(" + string.Join(", ", argumentos) + ")");
		}
	}

	public static class PlayerPrefs {

		static Dictionary<string, object> chaves = new Dictionary<string, object>();

		public static bool HasKey (string chave){
			return chaves.ContainsKey(chave);
		}

		public static int GetInt (string chave){
			object valor;
			return chaves.TryGetValue(chave, out valor) && valor is int ? (int)valor : 0;
		}

		public static void SetInt (string chave, int valor){
			chaves[chave] = valor;
		}

		public static float GetFloat (string chave){
			object valor;
			return chaves.TryGetValue(chave, out valor) && valor is float ? (float)valor : 0;
		}

		public static void SetFloat (string chave, float valor){
			chaves[chave] = valor;
		}

		public static void DeleteAll (){
			chaves.Clear();
		}
	}

	public static class Debug {

		public static void Log (object mensagem){
			Console.WriteLine(mensagem);
		}
	}
}
