/*
 * Each time it is enabled, collects every star that is still active, one per 0.05 s, and sets the
 * "zzz" flag that Continue checks before enabling girassois.
 */
using UnityEngine;
using System.Collections;

public class Especial : MonoBehaviour {

	public Star[] estrelas;

	public virtual void  OnEnable (){
		StartCoroutine(Fazer());
	}
	
	public IEnumerator Fazer (){
		for(var i = 0; i < estrelas.Length; i++){
			if(estrelas[i].gameObject.active){
				estrelas[i].Coleta();
				yield return new WaitForSeconds(0.05f);
				PlayerPrefs.SetInt("zzz", 1);
			}	
		}
	}
}
