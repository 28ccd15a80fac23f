using UnityEngine;

[System.Serializable]
public class scenario_Constructor : MonoBehaviour {
	
	// Field modules "modul0", "modul1", ... that the scenario holds.
	public double numTerres;
	
	public virtual void  Start (){
		numTerres = 0;
		while (transform.FindChild("modul" + numTerres) != null){
			numTerres++;
		}
	}
}
