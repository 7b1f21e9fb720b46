/*
 * Sets the enabled flag of each listed Behaviour to ativar tempo seconds after being enabled, then
 * disables itself unless permanente is set. Disabling it stops a pending run through OnDisable.
 */
using UnityEngine;
using System.Collections;

public class Ligar : MonoBehaviour {

	public string nome;
	public Component[] componentes;
	public bool ativar = true;
	public float tempo;
	public bool permanente = false;

	public virtual void  OnEnable (){
		if(componentes.Length == 0) this.enabled = false;
		StartCoroutine(LigarComponentes());
	}
	
	public IEnumerator LigarComponentes (){
		yield return new WaitForSeconds(tempo);
		for(var i = 0; i < componentes.Length; i++){
			// Components that are not Behaviours, such as colliders or renderers, fail the cast
			// and are skipped.
			var comp = (componentes[i] as Behaviour);
			if(comp)
				comp.enabled = ativar;
			if(i == componentes.Length -1) if(!permanente) this.enabled = false;
		}
	}
	
	public virtual void  OnDisable (){
		StopAllCoroutines();
	}
}
