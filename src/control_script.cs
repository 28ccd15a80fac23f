/*
 * Keeps run state that other scripts share: the bonus count, the win flag, and the HUD objects and
 * running sound that Start finds. Start must run before any show, hide or sound call, since those
 * use the fields it fills. finalTouchDown picks the win or loss sprite from whatever ganadoOque
 * last set.
 */
using UnityEngine;

[System.Serializable]
public class control_script : MonoBehaviour {
	
	public double bonusAgafats;
	
	// Number of the match being played, set in the inspector; the analytics events carry it.
	public double partitActual;
	
	public bool ganado;
	
	public GameObject correr_snd;
	public GameObject pause_bt;
	public GameObject rotar_sp;
	public GameObject ganado_sp;
	public GameObject perdido_sp;
	
	public virtual void  Start (){
		correr_snd = GameObject.Find("correr_snd");
		pause_bt = GameObject.Find("pause_bt");
		rotar_sp = GameObject.Find("rotar_sp");
		ganado_sp = GameObject.Find("ganado_sp");
		perdido_sp = GameObject.Find("perdido_sp");
		
		// Found first, then hidden until the run needs them.
		pause_bt.transform.active = false;
		rotar_sp.transform.active = false;
		ganado_sp.transform.active = false;
		perdido_sp.transform.active = false;
	}
	
	public virtual double getBonus (){
		return bonusAgafats;
	}
	
	public virtual void setBonus (){
		bonusAgafats += 1;
	}
	
	public virtual void wasteBonus (){
		bonusAgafats -= 1;
	}
	
	public virtual void inicioSoundCorrer (){
		((AudioSource)correr_snd.GetComponent(typeof(AudioSource))).Play();
	}
	
	public virtual void pararSoundsCorrer (){
		((AudioSource)correr_snd.GetComponent(typeof(AudioSource))).Stop();
	}
	
	public virtual void ponPause (){
		pause_bt.transform.active = true;
	}
	
	public virtual void mostraRotar (){
		rotar_sp.transform.active = true;
	}
	
	public virtual void amagaRotar (){
		rotar_sp.transform.active = false;
	}
	
	public virtual void ganadoOque (bool guanyat){
		ganado = guanyat;
	}
	
	public virtual void finalTouchDown (){
		// ganado stays false until ganadoOque(true), so a run that never set it shows the loss
		// sprite.
		if (ganado){
			ganado_sp.transform.active = true;
		}else{
			perdido_sp.transform.active = true;
		}
	}
	
	public virtual void logroMuro (){
		// The stat goes out with value 1, so MiniJuegos.sent records "unlock_el_muro=1".
		Debug.Log("unlock_el_muro");
		MiniJuegos.Stat("unlock_el_muro", 1);
	}
}
