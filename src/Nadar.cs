/*
 * Water volume: when the player enters, gravity drops to 3 and jumping is blocked for one second
 * while the splash and bubbles play. Leaving sets gravity to 20 and stops the underwater sound.
 */
using UnityEngine;
using System.Collections;

public class Nadar : MonoBehaviour {

	public CharacterMotor playerCtrl;
	public AudioSource splash;
	public AudioSource underwater;
	public GameObject bolhas;

	/// <summary>
	/// Unity runs an OnTriggerEnter that returns IEnumerator as a coroutine, which is what lets the
	/// one-second wait happen here.
	/// </summary>
	public IEnumerator OnTriggerEnter (Collider col){
		if(col.gameObject.tag == "Player"){
			playerCtrl.movement.gravity = 3;
			playerCtrl.jumping.enabled = false;
			splash.Play();
			underwater.Play();
			bolhas.SetActive(true);
			yield return new WaitForSeconds(1f);
			playerCtrl.jumping.enabled = true;
			bolhas.SetActive(false);
		}
	}
	
	public virtual void  OnTriggerExit (Collider col){
		if(col.gameObject.tag == "Player"){
			playerCtrl.movement.gravity = 20f;
			underwater.Stop();
		}
	}
}
