/*
 * Button relay: In and Out set and clear the pressing flag on the handbrake's RCC_UIController,
 * for hold-style UI input.
 */
using UnityEngine;

public class Press_Gas_Brake : MonoBehaviour
{
    public GameObject HandBrake;

    public void In()
    {
        HandBrake.GetComponent<RCC_UIController>().pressing = true;
    }

    public void Out()
    {
        HandBrake.GetComponent<RCC_UIController>().pressing = false;
    }
}
