/*
 * Sends Sound to AudioController at Target's position with a bit mask built from the method
 * called. The 3D variants add 1, the loop variants add 2 and unscale adds 4, e.g.
 * Play3DLoopSound(true) passes 7.
 */
using UnityEngine;

public class TestAudio : MonoBehaviour {

    public AudioClip Sound;
    public Transform Target;

    public void Play3DSound(bool unscale) {
        // The one-shot variants pass -1 as the last argument, while the loop variants pass 10.
        AudioController.PlaySoundAtPosition(Sound, Target.position, (unscale ? 4 : 0) | 1, 1f, -1f);
    }

    public void Play2DSound(bool unscale) {
        AudioController.PlaySoundAtPosition(Sound, Target.position, (unscale ? 4 : 0), 1f, -1f);
    }

    public void Play3DLoopSound(bool unscale) {
        AudioController.PlaySoundAtPosition(Sound, Target.position, (unscale ? 4 : 0) | 1 | 2, 1f, 10);
    }

    public void Play2DLoopSound(bool unscale) {
        AudioController.PlaySoundAtPosition(Sound, Target.position, (unscale ? 4 : 0) | 2, 1f, 10);
    }

    public void Pause(bool state) {
        AudioController.Pause(state);
    }

}
