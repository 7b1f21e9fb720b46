/*
 * Serializable pose data: local position, rotation, scale, Euler angles and a rotation speed
 * velRot that defaults to 7.
 */
using UnityEngine;

[System.Serializable]
public class Transmorfo {
	public Vector3 localPosition;
	public Quaternion rotation;
	public Vector3 localScale;
	public Vector3 eulerAngles;
	public float velRot = 7;
}
