using UnityEngine;

/// <summary>
/// Plays the game's clips, loaded by name. Music is one track, so a new PlayMusic replaces the one
/// playing; a sound effect plays from a source on the transform it is given. Inst holds whichever
/// instance ran Awake last.
/// </summary>
public class AudioManager : MonoBehaviour
{
    private static AudioManager _inst;

    private AudioSource _music;

    public static AudioManager Inst
    {
        get
        {
            return _inst;
        }
    }

    void Awake()
    {
        _inst = this;
        GameObject music = new GameObject("Music");
        music.transform.parent = transform;
        _music = music.AddComponent<AudioSource>();
    }

    public void PlayMusic(string aName)
    {
        PlayMusic(aName, true, default(Vector3));
    }

    public void PlayMusic(string aName, bool aLoop, Vector3 aPosition)
    {
        _music.transform.position = aPosition;
        Play(_music, aName, aLoop);
    }

    public void StopMusic()
    {
        _music.Stop();
    }

    public void PlaySFX(string aName, bool aLoop, Transform aParent)
    {
        // One source per transform: a new sound on it cuts the one before.
        AudioSource source = aParent.GetComponent<AudioSource>();
        if (source == null)
            source = aParent.gameObject.AddComponent<AudioSource>();
        Play(source, aName, aLoop);
    }

    private void Play(AudioSource aSource, string aName, bool aLoop)
    {
        aSource.clip = Resources.Load(aName) as AudioClip;
        aSource.loop = aLoop;
        aSource.Play();
    }
}
