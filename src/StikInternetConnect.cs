/*
 * Opens the offline window the first time internet reachability reports NotReachable.
 */
using UnityEngine;

public class StikInternetConnect : MonoBehaviour {
    
    bool openInternetOFFwindow;
    public GameObject internetWindowUI;

    void Awake () {
        openInternetOFFwindow = false;
	}
	
	void Update () {
		// The flag is never reset, so the window opens at most once per component, even if the
		// connection returns and drops again.
		if (Application.internetReachability == NetworkReachability.NotReachable && !openInternetOFFwindow) {
            Debug.Log("Error. Check internet connection!");
            OpenWindow();
        }
	}

    void OpenWindow () {
        openInternetOFFwindow = true;
        internetWindowUI.SetActive(true);
    }

}
