/*
 * Holds movement speed and horizontal mouse sensitivity, loads them from the PlayerPrefs keys "mv"
 * and "vv", and saves them on every change. The displays shift the values so the minimum reads as
 * 1: speed 6 to 15 shows 1 to 10, and sensitivity 2 to 16 shows 1 to 15.
 */
using UnityEngine;

public class ControleNavegar : MonoBehaviour {

	public int velocidadeAtual = 10;
	
	private int min = 6;
	private int max = 15;
	
	private int minV = 2;
	private int maxV = 16;
	public int visao = 10;
	
	public TextMesh mostradorVisao;
	public TextMesh mostradorMover;

	public MouseLook mouse;

	public virtual void  Awake (){
		
		if(PlayerPrefs.HasKey("mv")){
			velocidadeAtual = PlayerPrefs.GetInt("mv");
			mostradorMover.text = "" + (velocidadeAtual-5);
		}
		if(PlayerPrefs.HasKey("vv")){
			visao = PlayerPrefs.GetInt("vv");
			mostradorVisao.text = "" + (visao-1);
			mouse.sensitivityX = visao;
		}
	}
	
	/// <summary>
	/// valor -1 and 1 step speed down or up, 2 lowers sensitivity, and any other value raises it; a
	/// step past a limit is ignored and nothing is saved.
	/// </summary>
	public virtual void  MudarVelocidade (int valor){
		if(valor == -1){
			if(velocidadeAtual > min){
				velocidadeAtual--;
				PlayerPrefs.SetInt("mv", velocidadeAtual);
				mostradorMover.text = "" + (velocidadeAtual-5);
			}
		} else if(valor == 1){
			if(velocidadeAtual < max){
				velocidadeAtual++;
				PlayerPrefs.SetInt("mv", velocidadeAtual);
				mostradorMover.text = "" + (velocidadeAtual-5);
			}
		} else if(valor == 2){
			if(visao > minV){
				visao--;
				PlayerPrefs.SetInt("vv", visao);
				mouse.sensitivityX = visao;
				mostradorVisao.text = "" + (visao-1);
			}
		} else {
			if(visao < maxV){
				visao++;
				PlayerPrefs.SetInt("vv", visao);
				mouse.sensitivityX = visao;
				mostradorVisao.text = "" + (visao-1);
			}			
		}
	}	

}
