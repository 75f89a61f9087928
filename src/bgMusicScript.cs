/*
 * Applies the stored Sound setting on wake and starts bgMusic only when the setting is 1.
 */
using UnityEngine;

public class bgMusicScript : MonoBehaviour {

    public AudioSource bgMusic;
    
    private void Awake()
    {

        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 1;
            bgMusic.Play();
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 0;

        }

    }
}
