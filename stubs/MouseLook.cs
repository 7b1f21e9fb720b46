// Stand-in for the engine's standard-asset mouse look, written from the script that calls it: it
// holds the horizontal sensitivity. Turning the view is the engine's input, not rebuilt here.
using UnityEngine;

public class MouseLook : MonoBehaviour {

	public float sensitivityX = 10;
}
