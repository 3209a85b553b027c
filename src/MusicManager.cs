/*
 * Plays one-shot sounds through a single AudioSource, which other scripts reach through the static
 * instance set in Awake.
 */
using UnityEngine;

// The sound effects of the machine: coins and cards.
public class MusicManager : MonoBehaviour
{
    public static MusicManager instance;

    [SerializeField] AudioSource Efek;
    [SerializeField] AudioClip CoinAmbil, CoinIsi, KartuBuka, KartuHidup, KartuMati;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Swapping the clip on the shared source stops any sound still playing, so two sounds never
    /// overlap.
    /// </summary>
    void Putar(AudioClip clip)
    {
        Efek.clip = clip;
        Efek.Play();
    }

    public void SoundCoinAmbil() { Putar(CoinAmbil); }
    public void SoundCoinIsi() { Putar(CoinIsi); }
    public void SoundKartuBuka() { Putar(KartuBuka); }
    public void SoundKartuHidup() { Putar(KartuHidup); }
    public void SoundKartuMati() { Putar(KartuMati); }
}
