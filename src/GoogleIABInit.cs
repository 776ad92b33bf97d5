using UnityEngine;

public class GoogleIABInit : MonoBehaviour {

    // Use this for initialization
	void Start () {
		Debug.Log("GoogleIABEventListener  start  call query items");
        // The key passed here is the Play public key for this app and must be set before release.
        GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
