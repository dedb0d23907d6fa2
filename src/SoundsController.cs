using AssetBundles;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundsController : MonoBehaviour
{
    public static SoundsController instance;
    public AudioSource mainMenuSource;
    /// <summary>
    /// The mixer snapshot in use: Sleep, Normal, Slow or Comics.
    /// </summary>
    public string snapshot;
    readonly Dictionary<AudioTypes, AudioClip> clips = new Dictionary<AudioTypes, AudioClip>();

    public SoundsController()
    {
        instance = this;
    }

    public void EnableMainMenuSource()
    {
        if (mainMenuSource == null)
        {
            mainMenuSource = new GameObject("MainMenuSource").AddComponent<AudioSource>();
        }
        mainMenuSource.enabled = true;
    }

    public void StartLoaderMusic()
    {
        mainMenuSource.Play();
    }

    /// <summary>
    /// Takes a clip for each AudioTypes from the AUDIO bundle.
    /// </summary>
    public IEnumerator LoadSounds()
    {
        foreach (AudioTypes type in System.Enum.GetValues<AudioTypes>())
        {
            clips[type] = AssetBundleManager.LoadAsset<AudioClip>(AssetLoadingManager.Assets.AUDIO.GetString(), type.ToString());
        }
        yield return null;
    }

    public AudioClip GetRandomSoundClip(AudioTypes[] types)
    {
        return clips[types[Random.Range(0, types.Length)]];
    }

    public void SleepSnapshotActive(bool active, bool immediately)
    {
        snapshot = active ? "Sleep" : "Normal";
    }

    public void SetSlowSound(bool slow, float time)
    {
        snapshot = slow ? "Slow" : "Normal";
    }

    public void EnableComicsSnapshot(bool enable)
    {
        snapshot = enable ? "Comics" : "Normal";
    }

    /// <summary>
    /// The ambient sound plays from a source on the target, added the first time.
    /// </summary>
    public void StartAmbient(Transform target)
    {
        AudioSource source = target.GetComponent<AudioSource>() ?? target.gameObject.AddComponent<AudioSource>();
        source.clip = clips[AudioTypes.Ambient];
        source.Play();
    }

    void DestroyMainMenuSource()
    {
        Destroy(mainMenuSource.gameObject);
    }
}
