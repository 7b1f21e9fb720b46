// Stand-in for the engine's standard-asset character motor, written from the scripts that call it:
// it holds the settings they change. Moving the character is the engine's physics and input, not
// rebuilt here.
using UnityEngine;

public class CharacterMotor : MonoBehaviour {

	public class Movimento {
		public float maxForwardSpeed = 10;
		public float maxBackwardsSpeed = 10;
		public float maxSidewaysSpeed = 10;
		public float gravity = 20;
	}

	public class Pulo {
		public bool enabled = true;
	}

	public bool canControl = true;
	public Movimento movement = new Movimento();
	public Pulo jumping = new Pulo();
}
