/*
 * Shows a sound button in the lower-right of the view; tapping it switches the "sonido" preference
 * between "ON" and "OFF" and swaps its sprite. PlayerMovementScript reads that flag every frame to
 * start or stop music.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // When no value is stored yet, sound defaults to "ON".
        if (PlayerPrefs.GetString("sonido") == string.Empty)
            PlayerPrefs.SetString("sonido", "ON");

        if (PlayerPrefs.GetString("sonido") == "OFF")
            transform.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/sonido_off");

        // Viewport point (0.9, 0.1) is near the bottom-right corner, 10 units in front of the
        // camera.
        transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.9f, 0.1f, 10f));
    }
	
    void Update () {

        if (Input.GetMouseButtonDown(0))
        {

            RaycastHit hit;
            // The raycast needs a 3D collider on this object; this same kind of hit is what makes
            // PlayerMovementScript ignore the tap as a jump.
            bool isHit = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
            //Si me he pulsado la pantalla y he pulsado sobre los botones correspondientes
            if (isHit && hit.transform.gameObject == this.gameObject)
            {
                if (PlayerPrefs.GetString("sonido") == "ON")
                {
                    PlayerPrefs.SetString("sonido", "OFF");
                    transform.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/sonido_off");
                }
                else if (PlayerPrefs.GetString("sonido") == "OFF")
                {
                    PlayerPrefs.SetString("sonido", "ON");
                    transform.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/sonido_on");
                }  
            }
        }
    }
}
