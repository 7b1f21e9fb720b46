/*
 * Each time it is enabled, waits espera seconds, then flips the active state of every object in
 * objetos, and stays enabled only if permanente is set.
 */
using UnityEngine;
using System.Collections;

public class Ativar : MonoBehaviour {

	public bool permanente = true;
	public float espera;
	public GameObject[] objetos;

	public virtual void  OnEnable (){
		StartCoroutine(Fazer());
	}
	
	public IEnumerator Fazer (){
		yield return new WaitForSeconds(espera);
		for(var i = 0; i < objetos.Length; i++)
			objetos[i].SetActive(!objetos[i].active);
		this.enabled = permanente;
	}
	
}
