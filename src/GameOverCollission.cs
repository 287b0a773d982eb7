using UnityEngine;

public class GameOverCollission : MonoBehaviour 
{
	public GameObject CarPlayer;
	public GameObject Pannels;
	public GameObject BW;
	public GameObject RCC_Camera;
	public GameObject EndCamera;
	public GameObject Control_Pannel;
	public GameObject GameOver;

	void OnCollisionEnter(Collision col) 
	{
		if(col.gameObject.tag == "Player") 
		{
			CarPlayer.GetComponent <Rigidbody>().isKinematic = true;
			Pannels.GetComponent<RCC_UIDashboardDisplay>().enabled = false;
			BW.SetActive (true);
			RCC_Camera.SetActive (false);
			EndCamera.SetActive (true);
			Control_Pannel.SetActive (false);
			// Invoke looks ShowGameOver up by name, so renaming it silently stops the game-over
			// screen appearing five seconds later.
			Invoke ("ShowGameOver", 5.0f);
			
		}
	}
	void ShowGameOver()
	{
		GameOver.SetActive (true);
	}
}
