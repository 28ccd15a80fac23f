/*
 * Drives a looping dodge animation for the character perso_fr3 against a group of malos,
 * alternating the character between two landing spots. Start looks up the objects and starts
 * DreEsqMoviment. DreEsqMoviment tweens both groups, plays the hit animation on two malos, then
 * starts rotacioEsquivar. rotacioEsquivar makes two malos fall, sets every malo running, then
 * calls migMoviment. migMoviment snaps everything back to its start pose and starts DreEsqMoviment
 * again, so the cycle repeats on its own once Start has run.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class frame3_scr : MonoBehaviour
{
  public GameObject frame2;
  public GameObject perso;
  public GameObject malosObj;
  public GameObject malo1Obj;
  public GameObject malo2Obj;
  public GameObject malo3Obj;
  /// <summary>
  /// Side toggle shared by both coroutines: DreEsqMoviment flips it first, and rotacioEsquivar,
  /// started later, reads the flipped value to choose which two malos fall.
  /// </summary>
  public bool @bool;
  public GameObject spaceObj;

  /// <summary>
  /// instrusGestor.mostrarFrame also calls this each time frame 3 is shown; each call resets the
  /// toggle to true and starts another DreEsqMoviment.
  /// </summary>
  public virtual void  Start (){
      frame2 = GameObject.Find("frame3");
      perso = GameObject.Find("perso_fr3");
      malosObj = GameObject.Find("malos3_cont");
      
      malo1Obj = GameObject.Find("malo1");
      malo2Obj = GameObject.Find("malo2");
      malo3Obj = GameObject.Find("malo3");
      
      @bool = true;
      StartCoroutine(DreEsqMoviment());
   }

   public virtual void  migMoviment (){
        // The pose is set directly with no tween, so every dodge begins from the same positions
        // and scales.
        malosObj.transform.position = new Vector3 (-158,42,-350);
        malosObj.transform.localScale = new Vector3 (1,1,1);
        
        perso.transform.position = new Vector3 (180,-65,-500);
        perso.transform.localScale = new Vector3(32,32,32);
        // This restart is what keeps the cycle running; the toggle has already been flipped, so
        // the next dodge goes to the other side.
        StartCoroutine(DreEsqMoviment());
   }

   public virtual IEnumerator  DreEsqMoviment (){
        if (@bool)
        {
            @bool = false;
            // Both branches share this malos tween and the perso scale-down from 32 to 25; only
            // perso's target x (75 here, 322 below) and the malos that collide differ.
            iTween.ScaleTo(malosObj,new Hashtable(){{"x", 1.2F},{"y", 1.2F},{"z", 1.2F},{"time", 0.5F},{"easetype", iTween.EaseType.easeInBounce}});
            iTween.ScaleTo(perso,new Hashtable(){{"x",25},{"y",25},{"z",25},{"time",0.5F},{"easetype",iTween.EaseType.easeInBounce}});
            iTween.MoveTo(malosObj,new Hashtable(){{"x",-220},{"y",-33},{"time",0.5F},{"easetype",iTween.EaseType.easeInBounce}});
            iTween.MoveTo(perso,new Hashtable(){{"x",75},{"y",21},{"time",0.5F},{"easetype",iTween.EaseType.easeInBounce}});
            
            // malo1 and malo2 collide here, and since the toggle is now false, rotacioEsquivar
            // knocks down the same two.
            malo2Obj.transform.FindChild("maloPlayer").animation.CrossFade("choque");
            malo1Obj.transform.FindChild("maloPlayer").animation.CrossFade("choque");
            yield return new WaitForSeconds(0.2F);
            // Started after 0.2 s, while the 0.5 s tweens are still moving.
            StartCoroutine(rotacioEsquivar());
            yield return new WaitForSeconds(0.1F);
            perso.transform.FindChild("Badplayer").animation.CrossFade("choque");
      
        }else{
            @bool = true;
            iTween.ScaleTo(malosObj,new Hashtable(){{"x", 1.2F},{"y", 1.2F},{"z", 1.2F},{"time", 0.5F},{"easetype", iTween.EaseType.easeInBounce}});
            iTween.ScaleTo(perso,new Hashtable(){{"x",25},{"y",25},{"z",25},{"time",0.5F},{"easetype",iTween.EaseType.easeInBounce}});
            iTween.MoveTo(malosObj,new Hashtable(){{"x",-220},{"y",-33},{"time",0.5F},{"easetype",iTween.EaseType.easeInBounce}});
            iTween.MoveTo(perso,new Hashtable(){{"x",322},{"y",21},{"time",0.5F},{"easetype",iTween.EaseType.easeInBounce}});
            
            malo2Obj.transform.FindChild("maloPlayer").animation.CrossFade("choque");
            malo3Obj.transform.FindChild("maloPlayer").animation.CrossFade("choque");
            yield return new WaitForSeconds(0.2F);
            StartCoroutine(rotacioEsquivar());
            yield return new WaitForSeconds(0.1F);
            perso.transform.FindChild("Badplayer").animation.CrossFade("choque");
              
        }
        
        // Queued, so the run animation plays only after the hit animation finishes.
        perso.transform.FindChild("Badplayer").animation.CrossFadeQueued("correr");
   }

   public virtual IEnumerator  rotacioEsquivar (){
        
        // A true value means the else branch of DreEsqMoviment ran, where malo2 and malo3
        // collided.
        if (@bool)
        {
            malo2Obj.transform.FindChild("maloPlayer").animation.CrossFadeQueued("caiguda_E");
            yield return new WaitForSeconds(0.05F);
            malo3Obj.transform.FindChild("maloPlayer").animation.CrossFadeQueued("caiguda_D");
        }else{
            malo1Obj.transform.FindChild("maloPlayer").animation.CrossFadeQueued("caiguda_E");
            yield return new WaitForSeconds(0.05F);
            malo2Obj.transform.FindChild("maloPlayer").animation.CrossFadeQueued("caiguda_D");
        }
        
        // Each cycle lasts about 1.45 s in total: 0.2 s before this coroutine starts, then 0.05 s
        // plus this 1.0 s.
        yield return new WaitForSeconds(1.0F);
        
        malo3Obj.transform.FindChild("maloPlayer").animation.CrossFadeQueued("correr");
        malo2Obj.transform.FindChild("maloPlayer").animation.CrossFadeQueued("correr");
        malo1Obj.transform.FindChild("maloPlayer").animation.CrossFadeQueued("correr");
        
        migMoviment();
   }
}
