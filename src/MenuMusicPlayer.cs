/*
 * Keeps a single music player across scene loads. The first instance to Start becomes the static
 * instance and survives loads, and later copies destroy their own GameObject. Delete removes the
 * current instance. Update watches MenuGameVars.iMusic and applies a change to the AudioSource: it
 * disables the source at 0 and sets the volume to 0.3 per level otherwise.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MenuMusicPlayer : MonoBehaviour
{
    [NonSerialized]
    public static MenuMusicPlayer instance;

    /// <summary>
    /// The last applied level. It starts at -1, so the first Update applies whatever the current
    /// setting is.
    /// </summary>
    private int iMusic;

    public MenuMusicPlayer() : base()
    {
        iMusic = - 1;
    }

    public virtual void Start()
    {
        if (!instance)
        {
            instance = this;
            UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        }
        else
            UnityEngine.Object.Destroy(this.gameObject);
    }

    public static void Delete()
    {
        if (instance)
            UnityEngine.Object.Destroy(instance.gameObject);
    }

    public virtual void Update()
    {
        if (iMusic != MenuGameVars.iMusic)
        {
            iMusic = MenuGameVars.iMusic;
            if (iMusic == 0)
                GetComponent<AudioSource>().enabled = false;
            else
            {
                // Level 1 gives 0.3, level 2 gives 0.6, level 3 gives 0.9.
                GetComponent<AudioSource>().volume = iMusic * 0.3f;
                // The source is re-enabled only when it is not already playing.
                if (!GetComponent<AudioSource>().isPlaying)
                    GetComponent<AudioSource>().enabled = true;
            }
        }
    }
}
