/*
 * On each enable, sets the material alpha to ins, then fades it toward outs at velocidade per
 * second and disables itself once alpha equals outs.
 */
using UnityEngine;

public class ColorFade : MonoBehaviour {

	public float ins = 1f;
	public float outs;
	public float velocidade = 1f;

	public virtual void  Awake (){
		if(outs > 0) {
			var cor = renderer.material.color;
			cor.a = ins;
			renderer.material.color = cor;
		}
	}
	
	public virtual void  OnEnable (){
		var cor = renderer.material.color;
		cor.a = ins;
		renderer.material.color = cor;
	}
	
	public virtual void  Update (){
		// MoveTowards lands exactly on outs, so this exact comparison is enough to end the fade.
		if(renderer.material.color.a != outs){ 
			var cor = renderer.material.color;
			cor.a = Mathf.MoveTowards(cor.a, outs, velocidade * Time.deltaTime);
			renderer.material.color = cor;
		} else enabled = false;
	}
}
