using UnityEngine;
using Xunit;

// The engine stand-in's scene is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Prova {
	public Prova() {
		GA.API.Design.sent.Clear();
		MiniJuegos.sent.Clear();
	}

	/// <summary>The game scene, played past the fly-in and the kick-off.</summary>
	protected static caracter_scr Comenca() {
		caracter_scr perso = Escenes.Joc();
		Engine.Run(3.2);
		return perso;
	}

	protected static control_script Control() {
		return GameObject.Find("inGameController").GetComponent<control_script>();
	}
}
