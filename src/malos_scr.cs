using UnityEngine;
using System.Collections;

[System.Serializable] 
public class malos_scr : MonoBehaviour {
	
	
	
	public GameObject malo;
	
	
	public bool saltant;
	public bool mort;
	
	public Transform caracterAnim;
	
	public Transform zonaAccio;
	
	public GameObject ingameObj;
	
	public GameObject personatge;
	
	public bool activadoCollider;
	
	
public bool noActivado;
public bool caigudaDreta = false;	
	
public GameObject rompeSound;
public GameObject caidaSound;
	
public GameObject risas_snd;



	
	public virtual void  Start (){
		saltant = false;
		

		
		malo = gameObject;
		
		
		mort = false;
		
		noActivado = false;
		
		
		caracterAnim = malo.transform.FindChild("Badplayer");		
		zonaAccio = malo.transform.FindChild("zonaAccio");
		// BUSCO CAMERA CONT	
		ingameObj = GameObject.Find("inGameController");
		//BUSCO ELEMNTES AUDIO PARA EVENTOS------------
		
		risas_snd = GameObject.Find("risa_snd");
		rompeSound = GameObject.Find("destructor_snd");
		caidaSound = GameObject.Find("caida_snd");
		
		
		//---------------------------------------------
		
		
		personatge = GameObject.Find("caracter_cont");
		
		
		
	}
	
	
	
	
	
	//COMPROBAR LOS COLISIONES UNOS CON OTRO PER ILMPEDIRNOS Y MATAR AL PESONATGE
	
	public virtual  IEnumerator collisionReciver (Collision collision,string nom){
	
		// Once mort is set, later hits from the player only queue the celebration animation
		// instead of replaying the crash.
		if (!mort){
		// TOQUE CON EL JUGADOR
		
			if (collision.gameObject.transform.name == "caracter_cont" ){
					
				
					// Bonus state is read before choquesSimultaneos runs, so this hit is judged on
					// the state from before the counter changes.
					var estatBonus  =  ((caracter_scr)personatge.GetComponent(typeof(caracter_scr))).BonusComprover();
					
					//COMPTEM ELS CHOQUES PER SI SON SIMULTANIS I ESTA AVTIU INMUNITAT
					
					
					//EL FAIG SHOQUES AIXI PERQU EM NTINGI - IMPORTANT !!!!!!!!!!!!!!
					((caracter_scr)personatge.GetComponent(typeof(caracter_scr))).choquesSimultaneos(caracterAnim,caigudaDreta);
					
					
					// With a bonus this opponent is knocked down and the bonus is spent; without
					// one the player dies.
					if (estatBonus){
						
						((caracter_scr)personatge.GetComponent(typeof(caracter_scr))).StartCoroutine(((caracter_scr)personatge.GetComponent(typeof(caracter_scr))).destruttoreTxt());
						
						((AudioSource)rompeSound.GetComponent(typeof(AudioSource))).Play();
						((AudioSource)caidaSound.GetComponent(typeof(AudioSource))).Play();
							
							 
						// The analytics event name carries the current match value, for example
						// "Rompiendo:3" when partitActual is 3.
						GA.API.Design.NewEvent("Rompiendo:" + ((control_script)ingameObj.GetComponent(typeof(control_script))).partitActual);
						
						((control_script)ingameObj.GetComponent(typeof(control_script))).logroMuro();
						
						
						
						//ANIMAR EN RIGUROSO LADO (Levitar animación)
						if (caigudaDreta){
							caracterAnim.animation.CrossFade("caiguda_D");
							caracterAnim.animation.CrossFadeQueued("risa");							
						}else{
							caracterAnim.animation.CrossFade("caiguda_E");
							caracterAnim.animation.CrossFadeQueued("risa");	
						}	
							
						//DESTRUIR BONUS
						((caracter_scr)personatge.GetComponent(typeof(caracter_scr))).gastaBonus();
				
						// Physics and collider are removed first so the falling opponent cannot
						// collide again during the 1.5 second wait.
						Destroy(caracterAnim.rigidbody);
						Destroy(caracterAnim.collider);
						
						// The parent object is destroyed only after 1.5 seconds, so the fall
						// animation and sounds have time to play.
						yield return new WaitForSeconds (1.5f);
						
						
						print("DESTROYED " + caracterAnim.parent.gameObject.name);
						Destroy(caracterAnim.parent.gameObject);		
					
					}else{
						
						//FER NORMAL
						
						Destroy(caracterAnim.rigidbody);
						((caracter_scr)personatge.GetComponent(typeof(caracter_scr))).StartCoroutine(((caracter_scr)personatge.GetComponent(typeof(caracter_scr))).mortPerson());
						caracterAnim.animation.CrossFade("choque");
						((AudioSource)rompeSound.GetComponent(typeof(AudioSource))).Play();
						// mort is set before the wait, so other collisions and triggers during the
						// 1.2 seconds already see this opponent as dead.
						mort = true;
						
						yield return new WaitForSeconds(1.2f);
						((AudioSource)risas_snd.GetComponent(typeof(AudioSource))).Play();
																		
					}
				
			}
			
			
		//API END OF TOQUE CON JUGADOR		
			
		}else{
		//TOQUE DE UN MUERTO:
			if (collision.gameObject.transform.name == "caracter_cont"){
				
					caracterAnim.animation.CrossFadeQueued("Celebration");
					
					print("CEELBRACIO DSDE MALO SCRIPT");
					
			}
			
			
		}		
		
	
	
	}



	    //DETECTAR CUANDO CHOCA EL PERSONAJE 
		public virtual  IEnumerator TriggerReciver (Collider other,string nom)	{
			
			
			
			// The controller is looked up again on every trigger instead of reusing the value
			// found in Start.
			ingameObj = GameObject.Find("inGameController");
			var numBonus = ((control_script)ingameObj.GetComponent(typeof(control_script))).getBonus();
			
			var inmunidad =  ((caracter_scr)personatge.GetComponent(typeof(caracter_scr))).getInmunidad();
			
			bool RotarOK;
			bool zonaAccioBool;
			
			
			//VAMOS A CAPTURAR SI TENGOM CHOQUES MULTIPLEST PARA POR INMUNIDAD		
			var choques_cntr = ((caracter_scr)personatge.GetComponent(typeof(caracter_scr))).getChoquesSimultaneos();
	
			
		// PRIMER CHECKEM ADÇ ACTIVA O NOOOO ACTICA
			
		// ES ACTIVA
		if (!noActivado){	
		
				// These zone reactions run only while the opponent is active, only for the player
				// object and only while it is not dead.
				if(other.gameObject.transform.name == "caracter_cont" && !mort){
					// AÇO ES A LA ZONA D'ANIMACIÓN PER PODER FER QUE CELEBREN LES PERSONES
					if (nom == "zonaAnim"){
						
									
						caracterAnim.animation.CrossFade("choque");
						caracterAnim.animation.CrossFadeQueued("correr");
						
						
						((caracter_scr)personatge.GetComponent(typeof(caracter_scr))).choquePerso();
						
					}
					
					//SI SOM A LA ZONA D'ACCIÓ ELS FAIG FER LA SEVA ACCIÓ 
					
					if (nom == "zonaAccio"){
						
						//ENVIEM A CARACTER QUIN MALO ES EL RIVALACTIU 
						
						((caracter_scr)personatge.GetComponent(typeof(caracter_scr))).setRivalActiu(gameObject);
						((caracter_scr)personatge.GetComponent(typeof(caracter_scr))).setZonaAccio();
						
					
						
						((maloLook)caracterAnim.GetComponent(typeof(maloLook))).enabled = true;
					
						// A solid collider plus the added rigidbody make the opponent physically
						// block the player inside the action zone.
						caracterAnim.gameObject.collider.isTrigger = false;
												

						//AFEGISC EL RIGIBODY
					
						afegirRigibody();
						
					}
					
					
					
					//SOM A L'ESTAT DE ROTACIÓ
					if (nom == "estatAccio"){
						
						
						
						zonaAccioBool = ((caracter_scr)personatge.GetComponent(typeof(caracter_scr))).getZonaAccio();
						
						RotarOK =  ((caracter_scr)personatge.GetComponent(typeof(caracter_scr))).getRotarBool();
						
						print("ENTRO ESTAT ACCIO  zonAccio " + zonaAccioBool + " rotarOK " + RotarOK);
						
						((maloLook)caracterAnim.GetComponent(typeof(maloLook))).removeMe();
		
						//TREURE FILA SI ES POSIBLE					
						((caracter_scr)personatge.GetComponent(typeof(caracter_scr))).pararFila();
						
						
						//SI ESTA INACTIVA LA ROTACIÓ I ESTEM DINS LA ZONA FEM QUE MIRI DIRECTAMENT
						
						if (!RotarOK && zonaAccioBool !=false){
							
							// Rotation is off but the player is in the action zone, so the
							// opponent keeps its body and solid collider.
							afegirRigibody();
							
							caracterAnim.gameObject.collider.isTrigger = false;
					
						}else if (RotarOK == true){
							
							if(zonaAccioBool ==true){
								
								// Rotation is on, so the body is removed and the collider becomes
								// a trigger, letting the player pass through.
								removeRigibody();
								
								caracterAnim.gameObject.transform.collider.isTrigger = true;
								
							}
							
							
						
						}
						
						print("JA NO POTS ROTAR");
						
						((caracter_scr)personatge.GetComponent(typeof(caracter_scr))).anularClicRotar();

						
					}
					
					
					
					
					// The entry side chosen here decides later whether the right or left fall
					// animation plays.
					if (nom == "vincDreta"){
					print("VE PER LA DRETA!");
						caigudaDreta=true;
					}
					
						if (nom == "vincEsquerra"){
					 print("VE PER L'ESQUERRE!");
						caigudaDreta=false;
					}
					
				}
			//API of if estta activa
			
		}else{
				
			// es desactiva perque arribem a la meta	
				
			if(inmunidad && nom == "Badplayer" && choques_cntr > 0 && !mort){
					
					// This branch plays the knockdown only when immunity is active, the hit
					// reaches the Badplayer zone and at least one simultaneous crash was counted.
					print("CHOQUE NO DIRECTO");
					
					((AudioSource)rompeSound.GetComponent(typeof(AudioSource))).Play();
					((AudioSource)caidaSound.GetComponent(typeof(AudioSource))).Play();
					
					//ANIMAR EN RIGUROSO LADO (Levitar animación)
						if (caigudaDreta){
								
								
							caracterAnim.animation.CrossFade("caiguda_D");
							// The laugh is queued 0.7 seconds after the fall starts instead of
							// straight after it.
							yield return new WaitForSeconds(0.7f);
							caracterAnim.animation.CrossFadeQueued("risa");
							
						}else{
							
							caracterAnim.animation.CrossFade("caiguda_E");
							yield return new WaitForSeconds(0.7f);
							caracterAnim.animation.CrossFadeQueued("risa");	
							
						}	
				
			
			}
			
		}		
						
						
						// This runs after either branch, so a dead opponent celebrates on any
						// trigger once half a second has passed.
						if (mort){
								yield return new WaitForSeconds(0.5f);
								caracterAnim.animation.CrossFade("Celebration");
								print("CELEBREN MORT ALTRES");
						}
						
		//API OF TRIGGER
		}
		
		
		
		public virtual  void  afegirRigibody (){
			
						
						//AFEGIM RIGIBODY I EL RESSETEGEM I ARRIBEM UNA MASSA PERQUE NOS MOGUI COM CONTRA LES MARGES
			caracterAnim.gameObject.AddComponent(typeof(Rigidbody));
		
						// Mass 80 and a frozen Y position keep the opponent from being pushed up
						// or off the ground by the player.
						caracterAnim.rigidbody.mass = 80;
						
						caracterAnim.rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
			
			
			
		}
		
		public virtual void removeRigibody 
				(){
					print("DESTROY RIGIBYDID ");	
					Destroy(caracterAnim.rigidbody);
		
					}	
			
		/// <summary>
		/// Once deactivated, the active zone reactions above stop and only the immunity knockdown
		/// path can run.
		/// </summary>
		public virtual void noActivo (){
		
			noActivado = true;
		
		}



}
