/*
 * When the object is clicked while this is enabled, sets each listed Behaviour's enabled flag to
 * ativar and skips other components. It disables itself after the last one unless permanente is
 * set.
 */
using UnityEngine;

public class LigarAoClicar : MonoBehaviour {

	public string nome;
	public Component[] componentes;
	public bool ativar = true;
	public bool permanente = true;

	public virtual void  LigarComponentes (){
		for(var i = 0; i < componentes.Length; i++){
			var obj = (componentes[i] as Behaviour);
			if(obj) obj.enabled = ativar;
			if(i == componentes.Length -1) if(!permanente) this.enabled = false;
		}
	}
	
	public virtual void  OnMouseDown (){
		if(this.enabled)
			LigarComponentes();
	}
}
