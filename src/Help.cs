/*
 * Pauses the game while shown, then resumes time and destroys the help object. It counts 360
 * rendered frames rather than seconds, because WaitForSeconds does not advance while timeScale is
 * 0.
 */
using UnityEngine;
using System.Collections;

public class Help : MonoBehaviour {

	public virtual void  OnEnable (){
		StartCoroutine(Fazer());
	}
	
	public IEnumerator Fazer (){
		Time.timeScale = 0;
		float timer = 0;
		while( timer < 400){
			if(timer < 360) {
				timer += 1;
				yield return null;
			} else {
				Time.timeScale = 1;
				timer = 1000;
				Destroy(gameObject);
				yield break;
			}
		}	
	}
}
