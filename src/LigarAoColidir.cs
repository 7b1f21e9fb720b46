/*
 * When a collider tagged nome enters the trigger (any tag if nome is "all"), sets each listed
 * Behaviour's enabled flag to ativar. permanente decides whether it can fire again.
 */
using UnityEngine;

public class LigarAoColidir : MonoBehaviour {

	public Component[] componentes;
	public string nome = "all";
	public bool ativar = true;
	public bool permanente = true;

	public virtual void  OnTriggerEnter (Collider ob){
		if(!this.enabled) return;
		if(ob.gameObject.tag == nome || nome == "all")
			LigarComponentes();
	}
	
	public virtual void  LigarComponentes (){
		for(var i = 0; i < componentes.Length; i++){
			var obj = (componentes[i] as Behaviour);
			if(obj) obj.enabled = ativar;
		}
		this.enabled = permanente;
	}
	
}
