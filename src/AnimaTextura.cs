/*
 * Flips the renderer's main texture through clipe at fps frames per second, then loops or, with
 * loop off, disables itself on the last frame.
 */
using UnityEngine;

public class AnimaTextura : MonoBehaviour {

	public Texture2D[] clipe;
	public float fps = 15f;
	public bool loop = true;
	public int indice;
	public float crono;
	public float rel;

	public virtual void  Start (){
		// rel is the length of one frame: at 15 fps a frame lasts about 0.067 s.
		rel = 1/fps;
	}
	
	public virtual void  Update (){
		Tocar();	
	}
	
	public virtual void  Tocar (){
		crono += Time.deltaTime;
		if(crono > rel){
			if(indice + 1 < clipe.Length){
				indice++;
				crono = 0;
			} else if(loop) { indice = 0; crono = 0; }
			else enabled = false;
		}
		renderer.material.mainTexture = clipe[indice];
	}
}
