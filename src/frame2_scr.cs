using UnityEngine;

/// <summary>
/// Tutorial page two: the page's player runs, as on page one.
/// </summary>
[System.Serializable]
public class frame2_scr : frame1_scr
{
  public override string  nomPerso (){
      return "perso_fr2";
  }
}
