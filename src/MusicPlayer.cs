/*
 * Chooses one clip at random from music when the scene starts and plays it on playerSource. The
 * integer Random.Range leaves out the upper bound, so every index is valid when the array is not
 * empty.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    public AudioSource playerSource;

    public AudioClip[] music;

    void Start()
    {
        playerSource.clip = music[Random.Range(0, music.Length)];
        playerSource.Play();

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
