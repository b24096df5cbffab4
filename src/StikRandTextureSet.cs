/*
 * Gives this renderer a random texture from indices 0–12 of StikTextures.I.rend, so that array
 * needs at least 13 entries and its Awake must run first.
 */
using UnityEngine;

public class StikRandTextureSet : MonoBehaviour {
    Renderer rend;

	void Awake () {
        rend = GetComponent<Renderer>();
        rend.material.mainTexture = StikTextures.I.rend[Random.Range(0, 13)];
    }

}
