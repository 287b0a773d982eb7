/*
 * When a collider tagged Player hits this object, it freezes the player car, switches to the end
 * camera, disables the timer, dashboard display and controls, then shows the level-complete screen
 * five seconds later.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour 
{
	public GameObject Time;
	public GameObject CarPlayer;
	public GameObject Pannels;
	public GameObject BW;
	public GameObject RCC_Camera;
	public GameObject EndCamera;
	public GameObject Control_Pannel;
	public GameObject Level_Complete;
	public GameObject PlayerPrefs_Sound;
	
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "Player") 
		{
			Time.SetActive (false);
			// A kinematic rigidbody is no longer moved by physics, so the car stops responding
			// after the finish.
			CarPlayer.GetComponent <Rigidbody>().isKinematic = true;
			Pannels.GetComponent<RCC_UIDashboardDisplay>().enabled = false;
			BW.SetActive (true);
			RCC_Camera.SetActive (false);
			EndCamera.SetActive (true);
			Control_Pannel.SetActive (false);
			PlayerPrefs_Sound.GetComponent <AudioListener>().enabled = true;
			// ShowLevelComplete is looked up by name, so renaming it silently breaks the delayed
			// screen.
			Invoke ("ShowLevelComplete",5.0f);
		}
	}
	void ShowLevelComplete()
	{
		Level_Complete.SetActive (true);
	}
}
