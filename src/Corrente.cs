/*
 * Pushes each rigidbody inside the trigger along direcao, scaled by frame time.
 */
using UnityEngine;

public class Corrente : MonoBehaviour {

	public Vector3 direcao = new Vector3();

	public virtual void OnTriggerStay (Collider caiu){
		if(caiu.gameObject.rigidbody)
			caiu.rigidbody.AddForce(direcao * Time.deltaTime);
	}

}
