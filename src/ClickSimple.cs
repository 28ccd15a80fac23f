/*
 * Swaps the button's tk2dSprite between its on and off sprites, looked up by name on each call.
 */
using UnityEngine;

[System.Serializable]
public class ClickSimple : MonoBehaviour {
	
	// Names of the button's "on" and "off" sprites.
	public string spriteOn;
	public string spriteOff;
	
	public virtual void changeGraficaTrue (){
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		sprite.spriteId = sprite.GetSpriteIdByName(spriteOn);
	}
	
	public virtual void changeGraficaFalse (){
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		sprite.spriteId = sprite.GetSpriteIdByName(spriteOff);
	}
}
