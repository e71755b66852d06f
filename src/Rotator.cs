using UnityEngine;

public class Rotator : MonoBehaviour {

    public float rotationSpeed;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // rotationSpeed is in degrees per second about the Z axis; deltaTime keeps it independent
        // of frame rate.
        transform.Rotate(Vector3.forward, rotationSpeed * Time.deltaTime);
	}
}
