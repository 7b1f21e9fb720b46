/*
 * The first time the renderer leaves every camera's view, sets each listed Behaviour's enabled
 * flag to ativar and disables itself after the last one.
 */
using UnityEngine;

public class LigarAoSairDeVista : MonoBehaviour {

	public Component[] componentes;
	public bool ativar = true;

	public virtual void  OnBecameInvisible (){
		if(enabled){
			for(var i = 0; i < componentes.Length; i++){
				var obj = (componentes[i] as Behaviour);
				if(obj) obj.enabled = ativar;
				if(i == componentes.Length-1) enabled = false;
			}
		}
	}
}
