using UnityEngine;

/// <summary>
/// Destroys its own object once timeLeft seconds of frame time have passed, 3 seconds by default.
/// </summary>
public class snSonraKaybol : MonoBehaviour {
    public float timeLeft = 3.0f;

    // Update is called once per frame
    void Update()
    {
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0.0f)
        {
            Destroy(gameObject);
        }
    }
}
