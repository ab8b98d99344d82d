using UnityEngine;

/// <summary>
/// Plays the sound effects, one source each, and fades the music out when asked.
/// </summary>
public class AudioHandler : MonoBehaviour
{
    public AudioSource music;
    public AudioSource[] sfx;
    /// <summary>
    /// While set, the music fades to nothing over about a second, then stops and the flag clears.
    /// </summary>
    public bool fadeMusic;

    // Update is called once per frame
    void Update()
    {
        if(fadeMusic)
        {
            music.volume -= Time.deltaTime;
            if(music.volume <= 0)
            {
                music.volume = 0;
                music.Stop();
                fadeMusic = false;
            }
        }
    }

    public void PlaySfx(int i)
    {
        sfx[i].Play();
    }
}
