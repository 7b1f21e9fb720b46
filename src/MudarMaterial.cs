using UnityEngine;

public class MudarMaterial : MonoBehaviour {

	public Material material;

	/// <summary>
	/// Replaces the renderer's material with material every time this is enabled.
	/// </summary>
	public virtual void  OnEnable (){
		renderer.material = material;
	}	
}
