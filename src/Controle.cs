/*
 * Central game state: counts collected stars, updates the score text and star icon, and saves the
 * count and this object's position to PlayerPrefs on quit. On Awake, a saved "xtr" key means a
 * returning player: the saved position is restored and the Continue screen shown. Otherwise the
 * intro runs, control comes after 17.5 s and help after 18.5 s.
 */
using UnityEngine;
using System.Collections;


public class Controle : MonoBehaviour {
	
	public int estrelas;
	public TextMesh placar;
	public MeshRenderer estrelaPlacar;
	public Texture2D estrelaCompleta;
	public Texture2D estrelaVazia;
	public Star[] constelacao;
	public Continue telaContinua;
	public GameObject introducao;
	public GameObject help;
	public GameObject mensagemVelocidade;
	public Correr correr;

	public virtual void  Awake (){
		if(PlayerPrefs.HasKey("xtr")){
			estrelas = PlayerPrefs.GetInt("xtr");
			introducao.SetActive(false);
			estrelaPlacar.gameObject.SetActive(true);
			// Slot 0 of the Continue scores belongs to mode 0, the resume option, so it shows the
			// saved count.
			telaContinua.placares[0] = estrelas;
			telaContinua.gameObject.SetActive(true);
			placar.text = "x " + estrelas;
			Vector3 posicao = transform.position;
			posicao.x = PlayerPrefs.GetFloat("xpos");
			posicao.y = PlayerPrefs.GetFloat("ypos");
			posicao.z = PlayerPrefs.GetFloat("zpos");
			transform.position = posicao;
		} else {
			StartCoroutine(Ajuda());
			Screen.showCursor = false;
			StartCoroutine(Iniciar());
		}
	}
	
	public IEnumerator Iniciar (){
		telaContinua.inicio.enabled = true;
		yield return new WaitForSeconds(17.5f);
		estrelaPlacar.gameObject.SetActive(true);
		telaContinua.motor.canControl = true;
		mensagemVelocidade.SetActive(true);
		correr.enabled = true;
	}
	
	public IEnumerator Ajuda (){
		yield return new WaitForSeconds(18.5f);
		help.SetActive(true);
	}

	public virtual void  Resgate (){
		placar.text = "x " + estrelas;
		estrelaPlacar.material.mainTexture = estrelaCompleta;
		// Calls the page's JavaScript kongregate.stats.submit with the current star count.
		Application.ExternalCall("kongregate.stats.submit", "Stars", estrelas);
		StartCoroutine(Esperar());
	}
	
	/// <summary>
	/// Shows the full star icon for two seconds after a pickup, then switches back to the empty
	/// one.
	/// </summary>
	public IEnumerator Esperar (){
		yield return new WaitForSeconds(2);
		estrelaPlacar.material.mainTexture = estrelaVazia;
	}

	public virtual void  OnApplicationQuit (){
		Save();
	}
	
	public virtual void  Save (){
		PlayerPrefs.SetInt("xtr", estrelas);
		PlayerPrefs.SetFloat("xpos", transform.position.x);
		PlayerPrefs.SetFloat("ypos", transform.position.y);
		PlayerPrefs.SetFloat("zpos", transform.position.z);
	}
	
	public virtual void  OnApplicationFocus (bool focusStatus){
		// Hides the cursor on any focus change unless the Continue component is enabled.
		if(!telaContinua.enabled) Screen.showCursor = false;
	}
}
