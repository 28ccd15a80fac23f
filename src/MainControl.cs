/*
 * Holds the music and sound settings and an in-game flag that setOffgame clears; the getters
 * return the fields.
 */
using UnityEngine;

[System.Serializable]
public class MainControl : MonoBehaviour {
	
	// Stored music and sound settings.
	public bool musicState = true;
	public bool soundState = true;
	
	public bool ingame;
	
	public virtual bool getMusicState (){
		return musicState;
	}
	
	public virtual bool getSoundState (){
		return soundState;
	}
	
	public virtual void setOffgame (){
		ingame = false;
	}
}
