/*
 * Menu button: hovering selects mode id on the Continue screen, playing its sound and showing
 * telas[id] and the score placares[id]; clicking starts Continue.Iniciar.
 */
using UnityEngine;

public class BotoesMenu : MonoBehaviour {

	public Continue continua;
	public int id;

	public virtual void  OnMouseEnter (){
		if(continua.modo != id){
			continua.gameObject.audio.Play();
			continua.gameObject.renderer.material.mainTexture = continua.telas[id];
			continua.modo = id;
			continua.controle.placar.text = "x " + continua.placares[id];
		}
	}

	public virtual void  OnMouseDown (){
		StartCoroutine(continua.Iniciar());
	}
}
