// Stand-in for the car-controller package: the dashboard display, the UI controller's pressing
// flag, and the settings that hold the chosen mobile controller.
using UnityEngine;

public class RCC_UIDashboardDisplay : MonoBehaviour
{
}

public class RCC_UIController : MonoBehaviour
{
    public bool pressing;
}

public class RCC_Settings
{
    public enum MobileController { TouchScreen, Gyro, SteeringWheel }

    public static RCC_Settings Instance = new RCC_Settings();
    public MobileController mobileController;
}

public static class RCC
{
    public static void SetMobileController(RCC_Settings.MobileController mobileController)
    {
        RCC_Settings.Instance.mobileController = mobileController;
    }
}
