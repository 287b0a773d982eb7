/*
 * Restores a level's scene setup from a saved level number. For about two seconds after the
 * component starts, Update reads the integer stored under the PlayerPrefs key "CLevel" on each
 * frame. For values 1 to 15 it turns on the player car and the controls object, moves audio from
 * the first listener object to the second at full volume, and leaves only the matching one of
 * fifteen level objects active. Start opens this window by setting Check_Level, Update does the
 * work while the flag is set, and StopCheckingLevel, reached through a delayed Invoke, closes it.
 * Code that writes "CLevel" must have stored it before the window ends for the matching level to
 * appear.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

/// <summary>
/// Every public GameObject field must be assigned in the Inspector. Each active branch of Update
/// dereferences all of them, so one empty slot throws a NullReferenceException on every frame of
/// the window and stops that frame's setup at that point.
/// </summary>
public class RestartCode : MonoBehaviour {

	/// <summary>
	/// Each of these objects needs an AudioListener component, because Update calls
	/// GetComponent&lt;AudioListener&gt;() on both and sets enabled directly on the result. In
	/// every handled level the first one ends disabled and the second enabled.
	/// </summary>
	public GameObject AudioListener1;
	public GameObject AudioListener2;

	public GameObject PlayerCar;
	/// <summary>
	/// Turned on together with PlayerCar in every handled level. Neither object is ever turned off
	/// here, so a value outside 1 to 15 leaves both in whatever state the scene gave them.
	/// </summary>
	public GameObject Contols;
	/// <summary>
	/// Lev1 to Lev15 map one to one onto CLevel values 1 to 15. A branch activates the object whose
	/// number equals the stored value and deactivates the other fourteen, so after any branch has
	/// run exactly one of them is active.
	/// </summary>
	public GameObject Lev1;
	public GameObject Lev2;
	public GameObject Lev3;
	public GameObject Lev4;
	public GameObject Lev5;
	public GameObject Lev6;
	public GameObject Lev7;
	public GameObject Lev8;
	public GameObject Lev9;
	public GameObject Lev10;
	public GameObject Lev11;
	public GameObject Lev12;
	public GameObject Lev13;
	public GameObject Lev14;
	public GameObject Lev15;

	/// <summary>
	/// True from Start until StopCheckingLevel runs. While it is true, Update reapplies the level
	/// setup every frame.
	/// </summary>
	private bool Check_Level;
	/// <summary>
	/// Static, so it is shared by all instances and reachable from other classes without a
	/// reference. This class only writes it, setting it to true whenever an instance starts.
	/// </summary>
	public static bool Cam;
	/// <summary>
	/// Start runs once, before this component's first Update, so the window always begins on the
	/// component's first frame.
	/// </summary>
	void Start () {
		Cam = true;
		// Opens the two-second window of repeated setup. The delay is counted in scaled game time,
		// so while Time.timeScale is 0 the queued call does not fire and Update keeps reapplying
		// the setup.
		Check_Level = true;
	}

	void T1 () {
	}

	/// <summary>
	/// Every branch below performs the same steps and differs only in which Lev object is left
	/// active. The order inside a branch does not matter, since each line sets one independent
	/// property.
	/// </summary>
	void Update (){
		// The setup is reapplied on every frame of the window rather than once. If other code
		// changes these objects or listeners during those two seconds, the next frame puts them
		// back.
		if (Check_Level == true) {
			
				// PlayerPrefs.GetInt returns 0 when the key is missing, and each comparison reads
				// the stored value again. For example, CLevel 7 fails the tests for 1 to 6 and
				// matches at the seventh. The separate chain for 11 to 15 then finds no match.
				if (PlayerPrefs.GetInt ("CLevel") == 1) {
					PlayerCar.SetActive (true);
					Contols.SetActive (true);

					// After these two lines only AudioListener2's object keeps an enabled listener
					// of the pair. The volume line that follows is global to the whole scene, not
					// tied to either object.
					AudioListener1.GetComponent<AudioListener> ().enabled = false;
					AudioListener2.GetComponent<AudioListener> ().enabled = true;
					// AudioListener.volume is Unity's master volume in the range 0 to 1, so 1
					// restores full volume whatever earlier code set it to.
					AudioListener.volume = 1;

					// Reading .gameObject on a GameObject returns that same object, so this calls
					// SetActive on Lev1 itself.
					Lev1.gameObject.SetActive (true);
					Lev2.gameObject.SetActive (false);
					Lev3.gameObject.SetActive (false);
					Lev4.gameObject.SetActive (false);
					Lev5.gameObject.SetActive (false);
					Lev6.gameObject.SetActive (false);
					Lev7.gameObject.SetActive (false);
					Lev8.gameObject.SetActive (false);
					Lev9.gameObject.SetActive (false);
					Lev10.gameObject.SetActive (false);
					Lev11.gameObject.SetActive (false);
					Lev12.gameObject.SetActive (false);
					Lev13.gameObject.SetActive (false);
					Lev14.gameObject.SetActive (false);
					Lev15.gameObject.SetActive (false);
				} else if (PlayerPrefs.GetInt ("CLevel") == 2) {
					PlayerCar.SetActive (true);
					Contols.SetActive (true);

					AudioListener1.GetComponent<AudioListener> ().enabled = false;
					AudioListener2.GetComponent<AudioListener> ().enabled = true;
					AudioListener.volume = 1;

					Lev1.gameObject.SetActive (false);
					Lev2.gameObject.SetActive (true);
					Lev3.gameObject.SetActive (false);
					Lev4.gameObject.SetActive (false);
					Lev5.gameObject.SetActive (false);
					Lev6.gameObject.SetActive (false);
					Lev7.gameObject.SetActive (false);
					Lev8.gameObject.SetActive (false);
					Lev9.gameObject.SetActive (false);
					Lev10.gameObject.SetActive (false);
					Lev11.gameObject.SetActive (false);
					Lev12.gameObject.SetActive (false);
					Lev13.gameObject.SetActive (false);
					Lev14.gameObject.SetActive (false);
					Lev15.gameObject.SetActive (false);
				} else if (PlayerPrefs.GetInt ("CLevel") == 3) {
					PlayerCar.SetActive (true);
					Contols.SetActive (true);

					AudioListener1.GetComponent<AudioListener> ().enabled = false;
					AudioListener2.GetComponent<AudioListener> ().enabled = true;
					AudioListener.volume = 1;

					Lev1.gameObject.SetActive (false);
					Lev2.gameObject.SetActive (false);
					Lev3.gameObject.SetActive (true);
					Lev4.gameObject.SetActive (false);
					Lev5.gameObject.SetActive (false);
					Lev6.gameObject.SetActive (false);
					Lev7.gameObject.SetActive (false);
					Lev8.gameObject.SetActive (false);
					Lev9.gameObject.SetActive (false);
					Lev10.gameObject.SetActive (false);
					Lev11.gameObject.SetActive (false);
					Lev12.gameObject.SetActive (false);
					Lev13.gameObject.SetActive (false);
					Lev14.gameObject.SetActive (false);
					Lev15.gameObject.SetActive (false);
				} else if (PlayerPrefs.GetInt ("CLevel") == 4) {
					PlayerCar.SetActive (true);
					Contols.SetActive (true);

					AudioListener1.GetComponent<AudioListener> ().enabled = false;
					AudioListener2.GetComponent<AudioListener> ().enabled = true;
					AudioListener.volume = 1;

					Lev1.gameObject.SetActive (false);
					Lev2.gameObject.SetActive (false);
					Lev3.gameObject.SetActive (false);
					Lev4.gameObject.SetActive (true);
					Lev5.gameObject.SetActive (false);
					Lev6.gameObject.SetActive (false);
					Lev7.gameObject.SetActive (false);
					Lev8.gameObject.SetActive (false);
					Lev9.gameObject.SetActive (false);
					Lev10.gameObject.SetActive (false);
					Lev11.gameObject.SetActive (false);
					Lev12.gameObject.SetActive (false);
					Lev13.gameObject.SetActive (false);
					Lev14.gameObject.SetActive (false);
					Lev15.gameObject.SetActive (false);
				} else if (PlayerPrefs.GetInt ("CLevel") == 5) {
					PlayerCar.SetActive (true);
					Contols.SetActive (true);

					AudioListener1.GetComponent<AudioListener> ().enabled = false;
					AudioListener2.GetComponent<AudioListener> ().enabled = true;
					AudioListener.volume = 1;

					Lev1.gameObject.SetActive (false);
					Lev2.gameObject.SetActive (false);
					Lev3.gameObject.SetActive (false);
					Lev4.gameObject.SetActive (false);
					Lev5.gameObject.SetActive (true);
					Lev6.gameObject.SetActive (false);
					Lev7.gameObject.SetActive (false);
					Lev8.gameObject.SetActive (false);
					Lev9.gameObject.SetActive (false);
					Lev10.gameObject.SetActive (false);
					Lev11.gameObject.SetActive (false);
					Lev12.gameObject.SetActive (false);
					Lev13.gameObject.SetActive (false);
					Lev14.gameObject.SetActive (false);
					Lev15.gameObject.SetActive (false);
				} else if (PlayerPrefs.GetInt ("CLevel") == 6) {
					PlayerCar.SetActive (true);
					Contols.SetActive (true);

					AudioListener1.GetComponent<AudioListener> ().enabled = false;
					AudioListener2.GetComponent<AudioListener> ().enabled = true;
					AudioListener.volume = 1;

					Lev1.gameObject.SetActive (false);
					Lev2.gameObject.SetActive (false);
					Lev3.gameObject.SetActive (false);
					Lev4.gameObject.SetActive (false);
					Lev5.gameObject.SetActive (false);
					Lev6.gameObject.SetActive (true);
					Lev7.gameObject.SetActive (false);
					Lev8.gameObject.SetActive (false);
					Lev9.gameObject.SetActive (false);
					Lev10.gameObject.SetActive (false);
					Lev11.gameObject.SetActive (false);
					Lev12.gameObject.SetActive (false);
					Lev13.gameObject.SetActive (false);
					Lev14.gameObject.SetActive (false);
					Lev15.gameObject.SetActive (false);
				} else if (PlayerPrefs.GetInt ("CLevel") == 7) {
					PlayerCar.SetActive (true);
					Contols.SetActive (true);

					AudioListener1.GetComponent<AudioListener> ().enabled = false;
					AudioListener2.GetComponent<AudioListener> ().enabled = true;
					AudioListener.volume = 1;

					Lev1.gameObject.SetActive (false);
					Lev2.gameObject.SetActive (false);
					Lev3.gameObject.SetActive (false);
					Lev4.gameObject.SetActive (false);
					Lev5.gameObject.SetActive (false);
					Lev6.gameObject.SetActive (false);
					Lev7.gameObject.SetActive (true);
					Lev8.gameObject.SetActive (false);
					Lev9.gameObject.SetActive (false);
					Lev10.gameObject.SetActive (false);
					Lev11.gameObject.SetActive (false);
					Lev12.gameObject.SetActive (false);
					Lev13.gameObject.SetActive (false);
					Lev14.gameObject.SetActive (false);
					Lev15.gameObject.SetActive (false);
				} else if (PlayerPrefs.GetInt ("CLevel") == 8) {
					PlayerCar.SetActive (true);
					Contols.SetActive (true);

					AudioListener1.GetComponent<AudioListener> ().enabled = false;
					AudioListener2.GetComponent<AudioListener> ().enabled = true;
					AudioListener.volume = 1;

					Lev1.gameObject.SetActive (false);
					Lev2.gameObject.SetActive (false);
					Lev3.gameObject.SetActive (false);
					Lev4.gameObject.SetActive (false);
					Lev5.gameObject.SetActive (false);
					Lev6.gameObject.SetActive (false);
					Lev7.gameObject.SetActive (false);
					Lev8.gameObject.SetActive (true);
					Lev9.gameObject.SetActive (false);
					Lev10.gameObject.SetActive (false);
					Lev11.gameObject.SetActive (false);
					Lev12.gameObject.SetActive (false);
					Lev13.gameObject.SetActive (false);
					Lev14.gameObject.SetActive (false);
					Lev15.gameObject.SetActive (false);
				} else if (PlayerPrefs.GetInt ("CLevel") == 9) {
					PlayerCar.SetActive (true);
					Contols.SetActive (true);

					AudioListener1.GetComponent<AudioListener> ().enabled = false;
					AudioListener2.GetComponent<AudioListener> ().enabled = true;
					AudioListener.volume = 1;

					Lev1.gameObject.SetActive (false);
					Lev2.gameObject.SetActive (false);
					Lev3.gameObject.SetActive (false);
					Lev4.gameObject.SetActive (false);
					Lev5.gameObject.SetActive (false);
					Lev6.gameObject.SetActive (false);
					Lev7.gameObject.SetActive (false);
					Lev8.gameObject.SetActive (false);
					Lev9.gameObject.SetActive (true);
					Lev10.gameObject.SetActive (false);
					Lev11.gameObject.SetActive (false);
					Lev12.gameObject.SetActive (false);
					Lev13.gameObject.SetActive (false);
					Lev14.gameObject.SetActive (false);
					Lev15.gameObject.SetActive (false);
				} else if (PlayerPrefs.GetInt ("CLevel") == 10) {
					PlayerCar.SetActive (true);
					Contols.SetActive (true);

					AudioListener1.GetComponent<AudioListener> ().enabled = false;
					AudioListener2.GetComponent<AudioListener> ().enabled = true;
					AudioListener.volume = 1;

					Lev1.gameObject.SetActive (false);
					Lev2.gameObject.SetActive (false);
					Lev3.gameObject.SetActive (false);
					Lev4.gameObject.SetActive (false);
					Lev5.gameObject.SetActive (false);
					Lev6.gameObject.SetActive (false);
					Lev7.gameObject.SetActive (false);
					Lev8.gameObject.SetActive (false);
					Lev9.gameObject.SetActive (false);
					Lev10.gameObject.SetActive (true);
					Lev11.gameObject.SetActive (false);
					Lev12.gameObject.SetActive (false);
					Lev13.gameObject.SetActive (false);
					Lev14.gameObject.SetActive (false);
					Lev15.gameObject.SetActive (false);
				}

			// This starts a new if chain, not an else of the one above. A single stored value
			// matches only one number, so the two chains never both act in one frame. For example,
			// CLevel 12 fails all ten tests above and matches the second test here.
			if (PlayerPrefs.GetInt ("CLevel") == 11) {
				PlayerCar.SetActive (true);
				Contols.SetActive (true);

				AudioListener1.GetComponent<AudioListener> ().enabled = false;
				AudioListener2.GetComponent<AudioListener> ().enabled = true;
				AudioListener.volume = 1;

				Lev1.gameObject.SetActive (false);
				Lev2.gameObject.SetActive (false);
				Lev3.gameObject.SetActive (false);
				Lev4.gameObject.SetActive (false);
				Lev5.gameObject.SetActive (false);
				Lev6.gameObject.SetActive (false);
				Lev7.gameObject.SetActive (false);
				Lev8.gameObject.SetActive (false);
				Lev9.gameObject.SetActive (false);
				Lev10.gameObject.SetActive (false);
				Lev11.gameObject.SetActive (true);
				Lev12.gameObject.SetActive (false);
				Lev13.gameObject.SetActive (false);
				Lev14.gameObject.SetActive (false);
				Lev15.gameObject.SetActive (false);
			} else if (PlayerPrefs.GetInt ("CLevel") == 12) {
				PlayerCar.SetActive (true);
				Contols.SetActive (true);

				AudioListener1.GetComponent<AudioListener> ().enabled = false;
				AudioListener2.GetComponent<AudioListener> ().enabled = true;
				AudioListener.volume = 1;

				Lev1.gameObject.SetActive (false);
				Lev2.gameObject.SetActive (false);
				Lev3.gameObject.SetActive (false);
				Lev4.gameObject.SetActive (false);
				Lev5.gameObject.SetActive (false);
				Lev6.gameObject.SetActive (false);
				Lev7.gameObject.SetActive (false);
				Lev8.gameObject.SetActive (false);
				Lev9.gameObject.SetActive (false);
				Lev10.gameObject.SetActive (false);
				Lev11.gameObject.SetActive (false);
				Lev12.gameObject.SetActive (true);
				Lev13.gameObject.SetActive (false);
				Lev14.gameObject.SetActive (false);
				Lev15.gameObject.SetActive (false);
			} else if (PlayerPrefs.GetInt ("CLevel") == 13) {
				PlayerCar.SetActive (true);
				Contols.SetActive (true);

				AudioListener1.GetComponent<AudioListener> ().enabled = false;
				AudioListener2.GetComponent<AudioListener> ().enabled = true;
				AudioListener.volume = 1;

				Lev1.gameObject.SetActive (false);
				Lev2.gameObject.SetActive (false);
				Lev3.gameObject.SetActive (false);
				Lev4.gameObject.SetActive (false);
				Lev5.gameObject.SetActive (false);
				Lev6.gameObject.SetActive (false);
				Lev7.gameObject.SetActive (false);
				Lev8.gameObject.SetActive (false);
				Lev9.gameObject.SetActive (false);
				Lev10.gameObject.SetActive (false);
				Lev11.gameObject.SetActive (false);
				Lev12.gameObject.SetActive (false);
				Lev13.gameObject.SetActive (true);
				Lev14.gameObject.SetActive (false);
				Lev15.gameObject.SetActive (false);
			} else if (PlayerPrefs.GetInt ("CLevel") == 14) {
				PlayerCar.SetActive (true);
				Contols.SetActive (true);

				AudioListener1.GetComponent<AudioListener> ().enabled = false;
				AudioListener2.GetComponent<AudioListener> ().enabled = true;
				AudioListener.volume = 1;

				Lev1.gameObject.SetActive (false);
				Lev2.gameObject.SetActive (false);
				Lev3.gameObject.SetActive (false);
				Lev4.gameObject.SetActive (false);
				Lev5.gameObject.SetActive (false);
				Lev6.gameObject.SetActive (false);
				Lev7.gameObject.SetActive (false);
				Lev8.gameObject.SetActive (false);
				Lev9.gameObject.SetActive (false);
				Lev10.gameObject.SetActive (false);
				Lev11.gameObject.SetActive (false);
				Lev12.gameObject.SetActive (false);
				Lev13.gameObject.SetActive (false);
				Lev14.gameObject.SetActive (true);
				Lev15.gameObject.SetActive (false);
			} else if (PlayerPrefs.GetInt ("CLevel") == 15) {
				PlayerCar.SetActive (true);
				Contols.SetActive (true);

				AudioListener1.GetComponent<AudioListener> ().enabled = false;
				AudioListener2.GetComponent<AudioListener> ().enabled = true;
				AudioListener.volume = 1;

				Lev1.gameObject.SetActive (false);
				Lev2.gameObject.SetActive (false);
				Lev3.gameObject.SetActive (false);
				Lev4.gameObject.SetActive (false);
				Lev5.gameObject.SetActive (false);
				Lev6.gameObject.SetActive (false);
				Lev7.gameObject.SetActive (false);
				Lev8.gameObject.SetActive (false);
				Lev9.gameObject.SetActive (false);
				Lev10.gameObject.SetActive (false);
				Lev11.gameObject.SetActive (false);
				Lev12.gameObject.SetActive (false);
				Lev13.gameObject.SetActive (false);
				Lev14.gameObject.SetActive (false);
				Lev15.gameObject.SetActive (true);
			}
			// This runs on every frame while Check_Level is true, so one pending call is queued
			// per frame. At 60 fps that is about 120 calls. The first fires about two seconds
			// after the first Update and ends the window. The rest only set the flag to false
			// again. The method is found by name at run time, so renaming StopCheckingLevel without
			// changing this string means the flag is never cleared.
			Invoke ("StopCheckingLevel", 2f);
		}
	}

	/// <summary>
	/// Target of the delayed Invoke, which finds it by name. Once it clears the flag, Update skips
	/// all work, and nothing in this class sets the flag again. The level setup is therefore not
	/// reapplied for the rest of this component's life.
	/// </summary>
	void StopCheckingLevel () {
		Check_Level = false;
	}

}
