// Stand-in for the Realistic Car Controller asset (vehicle physics, not rebuilt): the driver's input
// sets speed, brake and gear; the camera keeps the car it follows; the settings hold the steering flags.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed, brakeInput;
    public int currentGear;
}

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;

    public void SetPlayerCar(GameObject car) => playerCar = car;
}

public class RCC_Settings : MonoBehaviour
{
    public bool useSteeringWheelForSteering, useAccelerometerForSteering;
}
