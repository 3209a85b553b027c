/*
 * Keeps the values the login scene passes on and plays one clip at a time through the single
 * AudioSource in Musik; each Sound method swaps that source's clip and starts it.
 */
using UnityEngine;

// The session values the login scene hands over, and the music of the machine screen.
public class DataGlobal : MonoBehaviour
{
    public static DataGlobal instance;
    public string Username, Deposit, Port;
    public string RoomTable, RoomTableSelected;
    public bool MusicWinPlay;

    [SerializeField] AudioSource Musik;
    [SerializeField] AudioClip Intro, Jp, JpTing, Win1, Win2, Win3, WinHarian, WinRf;

    void Awake()
    {
        // Set in Awake so other scripts reach this object through DataGlobal.instance; when more
        // than one wakes, the last one is the one they see.
        instance = this;
    }

    void Putar(AudioClip clip)
    {
        // The clip is assigned before Play, so starting a new sound cuts off whatever Musik was
        // playing.
        Musik.clip = clip;
        Musik.Play();
    }

    public void SoundIntro() { Putar(Intro); }
    public void SoundJp() { Putar(Jp); }
    public void SoundJpTing() { Putar(JpTing); }
    public void SoundWin1() { Putar(Win1); }
    public void SoundWin2() { Putar(Win2); }
    public void SoundWin3() { Putar(Win3); }
    public void SoundWinHarian() { Putar(WinHarian); }
    public void SoundWinRf() { Putar(WinRf); }

    public void StopSound()
    {
        Musik.Stop();
    }
}
