/*
 * Holds a single Behaviour reference, agente, and has no logic of its own.
 */
using UnityEngine;

public class ConfigTrans : MonoBehaviour {

	public Behaviour agente;
}
