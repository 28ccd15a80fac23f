using UnityEngine;

/// <summary>
/// Tutorial page one: the page's player runs.
/// </summary>
[System.Serializable]
public class frame1_scr : MonoBehaviour
{
  public GameObject perso;

  public virtual void  Start (){
      perso = GameObject.Find(nomPerso());
      perso.transform.FindChild("Badplayer").animation.CrossFade("correr");
  }

  public virtual string  nomPerso (){
      return "perso_fr1";
  }
}
