/*
 * Wipes all PlayerPrefs whenever enabled, even in the editor, then disables itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ClearPlayerPrefs : MonoBehaviour {

	public virtual void  OnEnable (){
		PlayerPrefs.DeleteAll();
		Debug.Log(gameObject.name);
		enabled = false;
	}
}
