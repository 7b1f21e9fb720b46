using UnityEngine;

public class MoverPara : MonoBehaviour {

	public Transform alvo;

	/// <summary>
	/// Snaps this object to alvo's position once per enable, then disables itself.
	/// </summary>
	public virtual void  OnEnable (){
		transform.position = alvo.position;
		this.enabled = false;
	}
}
