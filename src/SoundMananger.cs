/*
 * Global audio holder. Awake registers the static instance, reapplies the stored sound on/off
 * state and starts the BGM clip. playOneShot and Play send sound through the AudioSource on the
 * same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundMananger : MonoBehaviour
{
    public static SoundMananger instance;
    public AudioClip BGM;
    public AudioClip GameWin;
    public AudioClip BlackHole;
    public AudioClip chuantoudan;
    public AudioClip Repulsion;
    public AudioClip GameButtonClick;
    public AudioClip MenuButtonClick;


    public AudioClip HitBubble;
    public AudioClip HitWall;
    public AudioClip NormalFire;
    public AudioClip BuilBubble;
    public AudioClip CloseDoor;
    public AudioClip OpenDoor;
    public AudioClip Coins;
    public AudioClip Fail;

    /// <summary>
    /// Fetched with GetComponent on every access, so this object needs an AudioSource.
    /// </summary>
    public AudioSource Audio { get { return GetComponent<AudioSource>(); } }
    public float volume { get { return Audio.volume; } set { Audio.volume = value; } }


    /// <summary>
    /// is sound or not
    /// </summary>
    public static bool SoundButton
    {
        get { return !AudioListener.pause; }
        set
        {
            // Pausing the AudioListener silences all audio. The static _SoundButton copy outlives
            // scene loads and is reapplied in Awake, so a new instance starts in the same state.
            AudioListener.pause = !value;
            _SoundButton = value;
        
        }
    }
		
		public void playOneShot(AudioClip clip)
    {
        Audio.PlayOneShot(clip);
    }

    void Awake()
    {
        instance = this;
        SoundButton = _SoundButton;
        Play(BGM);
    }

    public void Play(AudioClip clip)
    {
        Audio.clip = clip;
        Audio.Play();
    }

    public static bool _SoundButton = true;
}
