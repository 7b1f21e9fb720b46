// Each test plays a scene of its own and ends it; the engine's state is static, so tests run one
// at a time. Host.Step plays frames of 0.02 s: 50 make a second.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Cena : IDisposable {

	// A script on an inactive object, to wire before SetActive(true).
	protected static T Novo<T> (string tag = "Untagged") where T : Component {
		var go = Jogo.Objeto(typeof(T).Name);
		go.tag = tag;
		return go.AddComponent<T>();
	}

	protected static T Ativo<T> (T componente) where T : Component {
		componente.gameObject.SetActive(true);
		return componente;
	}

	protected static Collider Jogador (string tag = "Player"){
		return Ativo(Novo<Collider>(tag));
	}

	protected static void Clicar (Component botao){
		botao.gameObject.SendMessage("OnMouseDown");
	}

	public void Dispose (){
		Jogo.Fechar();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Screen.showCursor = true;
		Application.isPlaying = true;
	}
}
