using UnityEngine;

public class MudaVelocidade : MonoBehaviour {

	public ControleNavegar controle;
	public int valor;
	public AudioSource ardio;

	/// <summary>
	/// Sends valor to ControleNavegar.MudarVelocidade and plays ardio as click feedback.
	/// </summary>
	public virtual void  OnMouseDown (){
		controle.MudarVelocidade(valor);
		ardio.Play();
	}
}
