using UnityEngine;

/// <summary>
/// Builds the three scenes as the engine would load them: the objects that the scripts look up,
/// their components, and the values that the inspector holds.
/// </summary>
public static class Escenes {

	static GameObject Nou(string name, GameObject parent, params System.Type[] components) {
		GameObject obj = new GameObject(name);
		// Setting the parent appends to the parent's children list, so children keep the order
		// they were created in.
		if (parent != null) obj.transform.parent = parent.transform;
		foreach (System.Type type in components) obj.AddComponent(type);
		return obj;
	}

	static void Sprite(GameObject obj, params string[] names) {
		obj.AddComponent<tk2dSprite>().spriteNames.AddRange(names);
	}

	public static menu0Ops Menu() {
		// This clears the objects, coroutines, held keys and frame count, so Find never returns a
		// previous scene's object and time starts at zero.
		Engine.Reset();
		Nou("Main", null, typeof(MainControl));
		Nou("Fondo_carga", null);
		Nou("opcionsCont", null);
		foreach (string boto in new[] { "nota", "sound" }) {
			GameObject bt = Nou(boto + "_bt", null);
			// Index 0 is the on sprite and index 1 the off sprite, which is what ClickSimple's
			// name lookups return.
			Sprite(bt, boto + "_on", boto + "_off");
			ClickSimple click = bt.AddComponent<ClickSimple>();
			click.spriteOn = boto + "_on";
			click.spriteOff = boto + "_off";
		}
		return Nou("menu", null, typeof(menu0Ops)).GetComponent<menu0Ops>();
	}

	public static instrusGestor Tutorial() {
		Engine.Reset();
		for (int i = 1; i <= 3; i++) {
			GameObject frame = Nou("frame" + i, null, i == 1 ? typeof(frame1_scr) : i == 2 ? typeof(frame2_scr) : typeof(frame3_scr));
			Nou("Badplayer", Nou("perso_fr" + i, frame), typeof(Animation));
		}
		// Find sees frame3 because it was just made above and is still active.
		GameObject malos = Nou("malos3_cont", GameObject.Find("frame3"));
		GameObject bolitas = Nou("bolitas", null);
		for (int i = 1; i <= 3; i++) {
			Nou("maloPlayer", Nou("malo" + i, malos), typeof(Animation));
			Sprite(Nou("boleta" + i, bolitas), "boletaActiva", "boletaInactiva");
		}
		Nou("fletx_esq", null);
		Nou("fletx_dret", null);
		// Made last, so that each page's own Start has run before the pages are hidden.
		return Nou("instrus", null, typeof(instrusGestor)).GetComponent<instrusGestor>();
	}

	public static caracter_scr Joc() {
		Engine.Reset();
		GameObject perso = Nou("caracter_cont", null, typeof(caracter_scr), typeof(Rigidbody), typeof(Collider));
		// The first row sits at z -800, 160 ahead of the runner.
		perso.transform.position = new Vector3(0, 0, -960);
		perso.rigidbody.mass = 100;
		Nou("caracter", perso, typeof(Animation));
		Nou("pilota", perso, typeof(Renderer));
		Nou("pilota_suelta", null, typeof(Rigidbody));
		Nou("inGameController", null, typeof(control_script)).GetComponent<control_script>().partitActual = 1;
		GameObject cam = Nou("cam", null, typeof(camFollow), typeof(SmoothLookAt));
		cam.transform.position = new Vector3(0, 60, -1100);
		// A disabled behaviour gets no Start from the frame loop until it is enabled.
		cam.GetComponent<camFollow>().enabled = false;
		cam.GetComponent<SmoothLookAt>().enabled = false;

		// One module of the field, with three rows of three rivals charging up it.
		GameObject modul = Nou("modul0", Nou("scenario", null, typeof(scenario_Constructor)));
		foreach (int num in new[] { 1, 4, 8 }) {
			GameObject fila = Nou("fila", Nou("fila_" + num, modul));
			// Rows 1, 4 and 8 land at z -800, -500 and -100. The wrapper sits at the origin, so
			// local and world positions match.
			fila.transform.position = new Vector3(0, 0, -900 + 100 * num);
			Nou("iniciozona", fila, typeof(Collider));
			// Rivals at x -20, 0 and 20 become children 1 to 3 of the row, after iniciozona at 0,
			// hence Malo's 1 + i.
			for (int x = -20; x <= 20; x += 20) {
				GameObject malo = Nou("malo", fila, typeof(malos_scr));
				malo.transform.localPosition = new Vector3(x, 0, 0);
				foreach (string zona in new[] { "zonaAnim", "zonaAccio", "estatAccio", "vincDreta", "vincEsquerra" })
					Nou(zona, malo, typeof(Collider), typeof(zonaMalo_scr));
				GameObject bad = Nou("Badplayer", malo, typeof(Animation), typeof(Collider), typeof(maloLook), typeof(zonaMalo_scr));
				bad.GetComponent<maloLook>().enabled = false;
				bad.collider.isTrigger = true;
			}
		}
		// There are two objects named bonus. Find returns the first active one, so once that one
		// is hidden the next lookup gets the second.
		foreach (string nom in new[] { "bonus", "bonus", "finZona", "rotar_col_dreta", "rotar_col_esq", "fora", "zonaTouchDown" })
			Nou(nom, null, typeof(Collider));
		Nou("Marcador", null).transform.position = new Vector3(0, 40, 0);
		tk2dSpriteAnimator video = Nou("video", null, typeof(tk2dSpriteAnimator)).GetComponent<tk2dSpriteAnimator>();
		foreach (string clip in new[] { "placaje", "touchdown" })
			video.Library.clips.Add(new tk2dSpriteAnimationClip { name = clip });
		foreach (string nom in new[] { "tornado_sp", "destructor_sp" })
			Nou(nom, null, typeof(Renderer)).renderer.enabled = false;
		foreach (string nom in new[] { "rotar_sp", "pause_bt", "ganado_sp", "perdido_sp", "DustParticles" })
			Nou(nom, null);
		foreach (string nom in new[] { "winner_snd", "tornado_snd", "recepcio_snd", "fallar_snd", "gentTouchDown_snd",
				"bonus_snd", "risa_snd", "destructor_snd", "caida_snd", "correr_snd" })
			Nou(nom, null, typeof(AudioSource));
		foreach (string nom in new[] { "chocar", "particules_public" })
			Nou(nom, null, typeof(ParticleEmitter));

		caracter_scr runner = perso.GetComponent<caracter_scr>();
		// The tests expect this 60 as the runner's z velocity after kick-off.
		runner.velocitat = 60;
		runner.velTempsRivals = 3;
		return runner;
	}

	/// <summary>The row of rivals in "fila_1", "fila_4" or "fila_8".</summary>
	public static GameObject Fila(string fila) {
		return GameObject.Find(fila).transform.FindChild("fila").gameObject;
	}

	/// <summary>A rival of the row: 0, 1 (the middle one) or 2.</summary>
	public static GameObject Malo(string fila, int i = 1) {
		return Fila(fila).transform.children[1 + i].gameObject;
	}

	/// <summary>A rival's zone or its "Badplayer".</summary>
	public static GameObject Zona(GameObject malo, string nom) {
		// A name that is not a direct child makes FindChild return null, and this line then
		// throws.
		return malo.transform.FindChild(nom).gameObject;
	}
}
