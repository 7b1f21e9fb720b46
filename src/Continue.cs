/*
 * Continue screen started from the menu: mode 0 resumes a saved game by hiding stars already
 * collected, and any other mode clears star progress and replays the intro. Either way it gives
 * control back to the player, turns on running and the speed message, then hides itself.
 */
using UnityEngine;
using System.Collections;

public class Continue : MonoBehaviour {

	public int modo;
	public Controle controle;
	public Texture2D[] telas;
	public int[] placares;
	public CharacterMotor motor;
	public Transforma inicio;
	public Transforma girassois;

	public IEnumerator Iniciar (){
		Screen.showCursor = false;
		if(modo == 0){
			for(var i = 0; i < controle.constelacao.Length; i++){
				if(PlayerPrefs.HasKey("ssar" + controle.constelacao[i].id)){
					controle.constelacao[i].pega = PlayerPrefs.GetFloat("ssar" + controle.constelacao[i].id);
					// A stored value of 0 counts as not collected, so that star stays visible.
					if(controle.constelacao[i].pega != 0){
						controle.constelacao[i].gameObject.SetActive(false);
					}
				}
			}
			motor.canControl = true;
			if(PlayerPrefs.HasKey("zzz")) girassois.enabled = true;
			controle.mensagemVelocidade.SetActive(true);
			controle.correr.enabled = true;
			gameObject.SetActive(false);
		} else {
			for(var i = 0; i < controle.constelacao.Length; i++){
				PlayerPrefs.SetFloat("ssar" + controle.constelacao[i].id, 0);
				controle.constelacao[i].pega = 0;
				controle.constelacao[i].gameObject.SetActive(true);
			}
			controle.estrelas = 0;
			controle.placar.text = "x " + controle.constelacao.Length;
			PlayerPrefs.SetInt("xtr", 0);
			controle.introducao.SetActive(true);
			inicio.enabled = true;
			motor.canControl = true;
			// Squashing the x scale to zero hides the screen while the coroutine keeps running;
			// deactivating the object here would stop the coroutine.
			var escala = transform.localScale;
			escala.x = 0;
			transform.localScale = escala;
			// Waits 6.5 s, resets the shown score, then waits 11 s more, 17.5 s in all, the same
			// delay Controle.Iniciar uses before giving control.
			yield return new WaitForSeconds(6.5f);
			controle.placar.text = "x 0";
			yield return new WaitForSeconds(11);
			controle.mensagemVelocidade.SetActive(true);
			controle.correr.enabled = true;
			gameObject.SetActive(false);
		}
	}
}
