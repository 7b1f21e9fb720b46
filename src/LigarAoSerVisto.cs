/*
 * Once the renderer becomes visible, sets each listed Behaviour's enabled flag to ativar and
 * disables itself after the last one.
 */
using UnityEngine;

public class LigarAoSerVisto : MonoBehaviour {

	public Component[] componentes;
	public bool ativar = true;

	/// <summary>
	/// OnBecameVisible fires only on a change in visibility, so a renderer already on screen when
	/// this is enabled is handled here.
	/// </summary>
	public virtual void  OnEnable (){
		if(renderer.isVisible){
			for(var i = 0; i < componentes.Length; i++){
				var obj = (componentes[i] as Behaviour);
				if(obj) obj.enabled = ativar;
				if(i == componentes.Length-1) enabled = false;
			}
		}
	}
	
	public virtual void  OnBecameVisible (){
		if(enabled){
			for(var i = 0; i < componentes.Length; i++){
				var obj = (componentes[i] as Behaviour);
				if(obj) obj.enabled = ativar;
				if(i == componentes.Length-1) enabled = false;
			}
		}
	}
}
