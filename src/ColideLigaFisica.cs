/*
 * When a collider tagged nome enters the trigger (any tag if nome is "all"), sets gravity on
 * objeto's rigidbody to ativar.
 */
using UnityEngine;

public class ColideLigaFisica : MonoBehaviour {

	public Component[] componentes;
	public string nome = "all";
	public bool ativar = true;
	public GameObject objeto;

	public virtual void  OnTriggerEnter (Collider ob){
		if(!this.enabled) return;
		if(ob.gameObject.tag == nome || nome == "all")
			objeto.rigidbody.useGravity = ativar;
	}
	
}
