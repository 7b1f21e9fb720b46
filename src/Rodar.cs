using UnityEngine;

public class Rodar : MonoBehaviour {

	public Vector3 intensidade;
	
	public virtual void  FixedUpdate (){
		// Spins the object around its local axes at intensidade degrees per second.
		transform.Rotate(intensidade * Time.deltaTime, Space.Self);
	}
}
