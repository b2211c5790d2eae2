using UnityEngine;

public class AudioControl : MonoBehaviour {
    public static AudioControl Instance;
    public AudioSource source;
    public AudioClip[] clips;

    void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Plays the clip of that name once through the scene's AudioSource.
    /// </summary>
    public void OpenSound(string name)
    {
        foreach (AudioClip clip in clips)
        {
            if (clip.name == name)
            {
                source.PlayOneShot(clip);
            }
        }
    }
}
