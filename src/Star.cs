/*
 * Collectible star. A nonzero "ssar"+id value in PlayerPrefs marks it collected and hides it on
 * enable. Touching the player, or a call to Coleta from Especial, raises Controle's count, plays
 * the cheer, saves the flag and hides the star. While it is visible and mover is not negative, it
 * bobs between pos1.y and pos2.y and spins, faster the closer it is to Controle's object.
 */
using UnityEngine;
using System.Collections;

public class Star : MonoBehaviour {

	public Controle controle;
	public float vel = 3f;
	public bool destacar;
	public int mover;
	public Vector3 pos1;
	public Vector3 pos2;
	public AudioSource comemora;
	public float pega = 0;
	public int id;
	
	public virtual void  OnEnable (){
		if(PlayerPrefs.HasKey("ssar" + id)){
			pega = PlayerPrefs.GetFloat("ssar" + id);
			if(pega != 0){
				gameObject.SetActive(false);
			}
		}
	}
	
	public virtual void  OnTriggerEnter (Collider col){
		if(col.gameObject.tag == "Player")
			Coleta();
	}
	
	/// <summary>
	/// Increments the count before calling Resgate, so the score text shows the new total.
	/// </summary>
	public virtual void  Coleta (){
		controle.estrelas++;
		comemora.Play();
		controle.Resgate();
		pega = 1;
		PlayerPrefs.SetFloat("ssar" + id, pega);
		gameObject.SetActive(false);
	}

	public virtual void  OnBecameVisible (){
		// A negative mover turns off bobbing and spinning for this star.
		if(mover >= 0){
			destacar = true;
			StartCoroutine(Destacar());
		}
	}

	public virtual void  OnBecameInvisible (){
		destacar = false;
	}
	
	/// <summary>
	/// mover records the bob direction: 0 heads for pos1.y and 1 for pos2.y, flipping once the star
	/// is within 0.01 of the target. The loop ends on the frame after OnBecameInvisible clears
	/// destacar.
	/// </summary>
	public IEnumerator Destacar (){
		while(destacar){
			// Speed falls with distance from Controle: 20 units away gives vel 1 and a 90°/s spin,
			// and 5 units away gives vel 4 and 360°/s.
			vel = 20 / Vector3.Distance(transform.position, controle.transform.position);
			if(mover == 0)
				if(Mathf.Abs(transform.localPosition.y - pos1.y) > 0.01f)
				{ var posicao = transform.localPosition;
				posicao.y = Mathf.MoveTowards(posicao.y, pos1.y, vel * Time.deltaTime);
				transform.localPosition = posicao;}
				else mover = 1;
			else
				if(Mathf.Abs(transform.localPosition.y - pos2.y) > 0.01f)
				{ var posicao = transform.localPosition;
				posicao.y = Mathf.MoveTowards(posicao.y, pos2.y, vel * Time.deltaTime);
				transform.localPosition = posicao;}
				else mover = 0;
			transform.Rotate(Vector3.up * vel * 90 * Time.deltaTime, Space.World);
			yield return null;
		}
	}
	
	public virtual void  LooparDestaque (){
		
		StartCoroutine(Destacar());
	}

}
