using UnityEngine;

public class tekerlekCevir : MonoBehaviour {
    public int tekerEksen = 1;


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 45 degrees every frame, so the spin rate follows the frame rate. A value of 1
        // turns about local Y, 2 about local X, and any other value keeps the wheel still.
        if (tekerEksen == 1)
        {
            transform.Rotate(0, -45, 0, Space.Self);            
        }
        else if (tekerEksen == 2)
        {
            transform.Rotate(-45, 0, 0, Space.Self);
        }
    }
}
