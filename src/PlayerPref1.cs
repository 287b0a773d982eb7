/*
 * Sets the key given in the inspector to 1 when a Player-tagged object collides with this object.
 */
using UnityEngine;

public class PlayerPref1 : MonoBehaviour
{
    public string Key;

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            PlayerPrefs.SetInt(Key, 1);
        }
    }
}
