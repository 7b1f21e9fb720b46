using UnityEngine;

public class MudarTextura : MonoBehaviour {

	public Texture2D img;

	/// <summary>
	/// Sets the main texture to img, or to an empty 0×0 texture when img is unset, then disables
	/// itself.
	/// </summary>
	public virtual void  OnEnable (){
		if(img) renderer.material.mainTexture = img;
		else renderer.material.mainTexture = new Texture2D(0, 0);
		enabled = false;
	}
}
