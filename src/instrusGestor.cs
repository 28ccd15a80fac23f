/*
 * Shows one of three instruction frames at a time, stepped with left and right arrows. frameNum
 * holds the current frame. gestioFlextes changes it by the arrow's name and clamps it, and
 * mostrarFrame first clears every frame and dot through resetFrames. It then activates the chosen
 * frame, restarts its script, sets which arrows are visible and lights the matching dot.
 */
using UnityEngine;

[System.Serializable]
public class instrusGestor : MonoBehaviour
{
  public GameObject frame1;
  public GameObject frame2;
  public GameObject frame3;
  
  public GameObject fletxaD;
  public GameObject fletxaE;
  
  public GameObject bolitaCont;
  
  /// <summary>
  /// Always kept in the range 1 to 3 by gestioFlextes.
  /// </summary>
  public double frameNum;

  public virtual void  Start (){
      frame1 = GameObject.Find("frame1");
      frame2 = GameObject.Find("frame2");
      frame3 = GameObject.Find("frame3");
      
      bolitaCont = GameObject.Find("bolitas");
      
      fletxaE = GameObject.Find("fletx_esq");
      fletxaD = GameObject.Find("fletx_dret");
      
      frameNum = 1;
      mostrarFrame(frameNum);
   }
   
   /// <summary>
   /// Any other name leaves frameNum unchanged, but the current frame is still reset and shown
   /// again.
   /// </summary>
   public virtual void  gestioFlextes (string nom){
      switch(nom){
        case "fletx_dret":
              frameNum += 1;
        break;
        
        case "fletx_esq":
              frameNum -= 1;
        break;
      }
      
      // For example, pressing right on frame 3 gives 4, which is clamped back to 3.
      if (frameNum < 1) frameNum = 1;
      if (frameNum > 3) frameNum = 3;
      
      Debug.Log("gestioFlextes "+nom);
      mostrarFrame(frameNum);
    }
    
    public virtual void  mostrarFrame (double num){
        // Must run first so that only the chosen frame and its dot end up active.
        resetFrames();
        
        tk2dSprite sprite = null;
        GameObject bolitaObj = null;
        if (num == 1){
                frame1.transform.active = true;
                frame1.GetComponent<frame1_scr>().Start();
                
                // Only the left arrow is set here, so the right arrow keeps whatever state it had
                // before.
                fletxaE.transform.active = false;
        } else if (num == 2){
                frame2.transform.active = true;
                frame2.GetComponent<frame2_scr>().Start();
                
                fletxaD.transform.active = true;
                fletxaE.transform.active = true;
        } else if (num == 3){
                frame3.transform.active = true;
                frame3.GetComponent<frame3_scr>().Start();
                
                fletxaD.transform.active = false;
        }
        
        // A double with a whole value prints without decimals, so 2 gives "boleta2".
        bolitaObj = bolitaCont.transform.FindChild("boleta"+num).gameObject;
        sprite = bolitaObj.GetComponent<tk2dSprite>();
        
        sprite.spriteId = sprite.GetSpriteIdByName("boletaActiva");
        
    }
    
    public virtual void  resetFrames (){
        frame1.transform.active = false;
        frame2.transform.active = false;
        frame3.transform.active = false;

        tk2dSprite spritess;
        // Loops over the direct children of bolitaCont only.
        foreach (Transform transBol in bolitaCont.transform)
        {
          spritess = transBol.GetComponent<tk2dSprite>();
          spritess.spriteId = spritess.GetSpriteIdByName("boletaInactiva");  
        }
    }
}
