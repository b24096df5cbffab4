using UnityEngine;

/// <summary>
/// Plays sounds on objects of their own. Flags combine as bits: 1 for 3D, 2 for loop, 4 for
/// unscaled (it keeps playing through a pause).
/// </summary>
public static class AudioController
{
    public static AudioSource PlaySoundAtPosition(AudioClip clip, Vector3 position, int flags, float volume, float lifeTime)
    {
        GameObject go = new GameObject("Sound " + clip.name);
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.spatialBlend = (flags & 1) != 0 ? 1f : 0f;
        source.loop = (flags & 2) != 0;
        source.ignoreListenerPause = (flags & 4) != 0;
        source.Play();
        // A negative lifeTime lasts as long as the clip.
        Object.Destroy(go, lifeTime < 0f ? clip.length : lifeTime);
        return source;
    }

    public static void Pause(bool state)
    {
        AudioListener.pause = state;
    }
}
