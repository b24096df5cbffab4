/*
 * Destroys the GameObject it sits on, children included, as soon as Start runs.
 */
using UnityEngine;

public class ScriptForIOSBuild : MonoBehaviour {

    public GameObject[] Objects;

    void Start () {
        Destroy(this.gameObject);
    }
	

}
