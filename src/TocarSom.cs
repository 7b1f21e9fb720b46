using UnityEngine;

public class TocarSom : MonoBehaviour {

	/// <summary>
	/// Plays the attached AudioSource once per enable, then disables itself.
	/// </summary>
	public virtual void  OnEnable (){
		audio.Play();
		enabled = false;
	}
}
