/*
 * Serializable settings: a Transmorfo target, a duration, speed and wait time, and a Behaviour
 * with an on/off flag.
 */
using UnityEngine;

[System.Serializable]
public class Passeio {
	public Transmorfo destino;
	
	public float duracao =1;
	public float velocidade;
	public float espera;
	public Behaviour ligar;
	public bool ativar;
}
