using UnityEngine;

/// <summary>
/// The start: builds one scene and plays it on the engine stand-in's frame loop, doing the
/// player's part and handing in, at set times, the events that the physics would find.
/// </summary>
public static class Program {

	public static void Main(string[] args) {
		switch (args.Length > 0 ? args[0] : "") {
			case "menu": Menu(); break;
			case "tutorial": Tutorial(); break;
			case "game": Joc(); break;
			default: Debug.Log("usage: dotnet run --project example -- menu|tutorial|game"); break;
		}
	}

	static void Menu() {
		menu0Ops menu = Escenes.Menu();
		Engine.Frame();
		Debug.Log("loading shown " + menu.cargaObj.activeSelf + ", music button sprite " + menu.nota_bt.GetComponent<tk2dSprite>().spriteId + ", options shown " + menu.OptionsCont.activeSelf);
		menu.activaOps();
		Debug.Log("options shown " + menu.OptionsCont.activeSelf);
		menu.desactivaOps();
		Debug.Log("options shown " + menu.OptionsCont.activeSelf);
	}

	static void Tutorial() {
		instrusGestor gestor = Escenes.Tutorial();
		foreach (string fletxa in new[] { "fletx_dret", "fletx_dret", "fletx_dret", "fletx_esq", "fletx_esq", "fletx_esq" }) {
			Engine.Run(3);
			gestor.gestioFlextes(fletxa);
			Debug.Log("page " + gestor.frameNum);
		}
	}

	static void Joc() {
		caracter_scr perso = Escenes.Joc();
		Engine.Run(3.2);
		Engine.held.Add(KeyCode.LeftArrow);
		Engine.Run(0.3);
		Engine.held.Clear();
		Engine.Collide(perso.gameObject, GameObject.Find("fora"));
		Engine.Run(1);
		Toca(GameObject.Find("bonus"));
		Fila("fila_1", "vincDreta");
		Toca(GameObject.Find("rotar_col_dreta"));
		Engine.Frame(KeyCode.Space);
		Engine.Run(0.6);
		Toca(GameObject.Find("finZona"));
		Toca(GameObject.Find("bonus"));
		GameObject malo = Fila("fila_4", "vincEsquerra");
		Toca(Escenes.Zona(malo, "estatAccio"));
		Engine.Collide(perso.gameObject, Escenes.Zona(malo, "Badplayer"));
		Engine.Run(1.6);
		Toca(GameObject.Find("finZona"));
		Toca(GameObject.Find("zonaTouchDown"));
		Engine.Run(6);
		Debug.Log("runner at " + perso.transform.position + ", bonuses " + perso.numBonus + ", won " + perso.ingameObj.GetComponent<control_script>().ganado);
	}

	/// <summary>The runner meets the object as a trigger.</summary>
	public static void Toca(GameObject obj) {
		Engine.Trigger(GameObject.Find("caracter_cont"), obj);
	}

	/// <summary>
	/// The runner reaches a row: the row charges, and the runner enters its middle rival's zones,
	/// coming from one side ("vincDreta" or "vincEsquerra"). Returns that rival.
	/// </summary>
	public static GameObject Fila(string fila, string vinc) {
		GameObject malo = Escenes.Malo(fila);
		Toca(Escenes.Fila(fila).transform.FindChild("iniciozona").gameObject);
		Engine.Run(0.5);
		foreach (string zona in new[] { "zonaAnim", vinc, "zonaAccio" }) Toca(Escenes.Zona(malo, zona));
		return malo;
	}
}
