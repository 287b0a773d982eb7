/*
 * Places the assigned Object once at startup, setting its local position and local Euler rotation
 * from the six inspector values; Update does nothing.
 */
using UnityEngine;

public class Car_Position : MonoBehaviour 
{
	public Transform Object;
	public float Position_X;
	public float Position_Y;
	public float Position_Z;
	public float Rotation_X;
	public float Rotation_Y;
	public float Rotation_Z;

	void Start ()
	{
		Object.transform.localPosition = new Vector3(Position_X, Position_Y, Position_Z);
		Object.transform.localEulerAngles = new Vector3(Rotation_X, Rotation_Y, Rotation_Z);
	}
	
	void Update () 
	{		
	
	}
}
