/*
 * Spawns the selected vehicle prefab at spawn, registers its model in Singleton, attaches the
 * camera, and sets the steering input from the saved "aracKontrol" value.
 */
using UnityEngine;

public class oyun_control : MonoBehaviour {
    public araba_model[] arabaList;
    public GameObject spawn;
    GameObject aktifArac;
    public RCC_Camera kamera;
    public RCC_Settings sett;
    // Use this for initialization
    void Start ()
    {
        init();
	}
    private void init()
    {
        int index = PlayerPrefs.GetInt("aracIndex");
        // An index beyond the list skips spawning and setup.
        if (index < arabaList.Length)
        {
            Singleton.setAktifAraba(arabaList[index]);
            aktifArac = Instantiate(arabaList[index].go, spawn.transform.position, Quaternion.identity);
            kamera.SetPlayerCar(aktifArac);
            // 1 selects the steering wheel, 2 the accelerometer and 3 neither; other values leave
            // the settings unchanged.
            if(PlayerPrefs.GetFloat("aracKontrol") == 1)
            {
                sett.useSteeringWheelForSteering = true;
                sett.useAccelerometerForSteering = false;
            }
            if (PlayerPrefs.GetFloat("aracKontrol") == 2)
            {
                sett.useSteeringWheelForSteering = false;
                sett.useAccelerometerForSteering = true;
            }
            if (PlayerPrefs.GetFloat("aracKontrol") == 3)
            {
                sett.useAccelerometerForSteering = false;
                sett.useSteeringWheelForSteering = false;
            }
        }
    }
}
