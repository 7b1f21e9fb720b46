/*
 * Sets the character's speed caps each frame: holding Shift ramps a bonus toward velocidade at
 * acelera per second on top of the chosen base speed, and releasing Shift drops the bonus at once.
 * Enter toggles the ajuste object, except while the intro is active.
 */
using UnityEngine;

public class Correr : MonoBehaviour {

	public float velocidade = 3f;
	public float vel;
	public CharacterMotor motor;
	public ControleNavegar controle;
	public float acelera = 1f;
	public Controle control;
	public GameObject ajuste;

	public virtual void  Update (){
		if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)){
			// With velocidade 3, acelera 1 and a base of 10, the caps climb from 10 to 13 over
			// three seconds of holding Shift.
			vel = Mathf.MoveTowards(vel, velocidade, Time.deltaTime * acelera);
			motor.movement.maxForwardSpeed = vel + controle.velocidadeAtual;
			motor.movement.maxBackwardsSpeed = vel + controle.velocidadeAtual;
			motor.movement.maxSidewaysSpeed = vel + controle.velocidadeAtual;
		} else {
			vel = 0;
			motor.movement.maxForwardSpeed = controle.velocidadeAtual;
			motor.movement.maxBackwardsSpeed = controle.velocidadeAtual; 
			motor.movement.maxSidewaysSpeed = controle.velocidadeAtual;			
		}
		if(Input.GetKeyDown(KeyCode.Return) && !control.introducao.active) {
			ajuste.SetActive(!ajuste.active);
			Screen.showCursor = controle.gameObject.active;
		}
	}
	

}
