/*
 * When a collider tagged nome leaves the trigger (any tag if nome is "all"), sets each listed
 * Behaviour's enabled flag to ativar, and can fire again on any later exit.
 */
using UnityEngine;

public class LigarAoSairColisao : MonoBehaviour {

	public Component[] componentes;
	public string nome = "all";
	public bool ativar = true;

	public virtual void  OnTriggerExit (Collider ob){
		if(!this.enabled) return;
		if(ob.gameObject.tag == nome || nome == "all")
			LigarComponentes();
	}
	
	public virtual void  LigarComponentes (){
		for(var i = 0; i < componentes.Length; i++){
			var obj = (componentes[i] as Behaviour);
			if(obj) obj.enabled = ativar;
		}
	}
}
