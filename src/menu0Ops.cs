/*
 * Sets up the start menu. Start looks up the loading background, options panel, Main object and
 * the two buttons by their scene names, hides the loading background and options panel, and tells
 * MainControl the game is off. It then sets each button's graphic from MainControl's music and
 * sound state. activaOps and desactivaOps show and hide the options panel.
 */
using UnityEngine;

[System.Serializable] 
public class menu0Ops : MonoBehaviour {
//COMPONENTS -----
	
	public GameObject cargaObj;
	
	public GameObject OptionsCont;
	
	public GameObject Main_;
	
	public bool statSound,statMusic;
	
	public GameObject nota_bt,sound_bt;
	
	public virtual void  Start (){

		
			cargaObj = GameObject.Find("Fondo_carga");
			// The loading background is hidden as the menu starts.
			cargaObj.transform.active = false;

		OptionsCont = GameObject.Find("opcionsCont");
		
		Main_ = GameObject.Find("Main");
		((MainControl)Main_.GetComponent(typeof(MainControl))).setOffgame();
		
		nota_bt=GameObject.Find("nota_bt");
		sound_bt=GameObject.Find("sound_bt");
		
		//CAMBIEM LA GRAFICA DELS BOTONS AL ENTRAR 
		statMusic=((MainControl)Main_.GetComponent(typeof(MainControl))).getMusicState();
		statSound=((MainControl)Main_.GetComponent(typeof(MainControl))).getSoundState();
		
		// A true state selects changeGraficaTrue and a false one changeGraficaFalse; nota_bt
		// follows the music state and sound_bt the sound state.
		if (statMusic){	((ClickSimple)nota_bt.GetComponent(typeof(ClickSimple))).changeGraficaTrue();}else{	((ClickSimple)nota_bt.GetComponent(typeof(ClickSimple))).changeGraficaFalse();}
		if (statSound){	((ClickSimple)sound_bt.GetComponent(typeof(ClickSimple))).changeGraficaTrue();}else{	((ClickSimple)sound_bt.GetComponent(typeof(ClickSimple))).changeGraficaFalse();}
		
		
		
		//desactivamos los de opciones
		
		OptionsCont.transform.active = false;
		
	}
	
	/// <summary>
	/// Uses the OptionsCont that Start looks up, so it should be called only after Start has run.
	/// </summary>
	public virtual void activaOps (){
		OptionsCont.transform.active = true;
	
	}
	
	public virtual void desactivaOps (){
		OptionsCont.transform.active = false;
	
	}

}
