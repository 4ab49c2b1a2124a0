/*
 * Plays the AudioSource on NPC at start if sound effects are on in UIEvent, then stops it as soon
 * as the state is Normal or Dead. It therefore keeps sounding only in other states.
 */
using UnityEngine;

public class Police_car_sound : MonoBehaviour {
	public GameObject NPC;
	private AudioSource PoliceCar;
    
	// Use this for initialization
	void Start () {
		PoliceCar = NPC.GetComponent<AudioSource>();
        if (UIEvent.m_UIevent.isSoundEffect)
        {
            PoliceCar.audio.Play();
        }
        else
        {
            PoliceCar.audio.Stop();
        }
	}
    void PlayPoliceCarSound()
    {
    }
    void ClosePoliceCarSound()
    {
    }
    // Update is called once per frame
    void Update () {
        // Both state branches do the same thing: return if already silent, otherwise stop. A sound
        // playing in either state is cut on the next frame.
        if (GameState.m_currentState == GameState._currentState.Normal)
        {
            if (PoliceCar.audio.isPlaying == false)
            {
                return;
            }
            else if (PoliceCar.audio.isPlaying)
            {
                PoliceCar.audio.Stop();
            }
        }
        else if (GameState.m_currentState == GameState._currentState.Dead)
        {
            if (PoliceCar.audio.isPlaying == false)
            {
                return;
            }
            else if (PoliceCar.audio.isPlaying)
            {
                PoliceCar.audio.Stop();
            }
        }
	
	}
}
