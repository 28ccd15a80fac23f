/*
 * Tests the menu scene and a three-page tutorial scene. Each test builds a scene, advances one
 * frame or a stretch of simulated seconds, then checks which objects are active, sprite ids and
 * animation state. Tutorial pages are turned by passing an arrow name to gestioFlextes. Both
 * classes derive from Prova, whose constructor clears the recorded sends before each test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Prova {
	[Fact]
	public void MenuOpensWithTheStoredSettings() {
		menu0Ops menu = Escenes.Menu();
		MainControl main = GameObject.Find("Main").GetComponent<MainControl>();
		// These are set before the first frame, so that frame is expected to clear ingame and show
		// sound sprite 1 for a false soundState.
		main.ingame = true;
		main.soundState = false;
		Engine.Frame();
		Assert.False(menu.cargaObj.activeSelf);
		Assert.False(main.ingame);
		Assert.Equal(0, menu.nota_bt.GetComponent<tk2dSprite>().spriteId);
		Assert.Equal(1, menu.sound_bt.GetComponent<tk2dSprite>().spriteId);
		Assert.False(menu.OptionsCont.activeSelf);
	}

	[Fact]
	public void OptionsPanelOpensAndCloses() {
		menu0Ops menu = Escenes.Menu();
		Engine.Frame();
		menu.activaOps();
		Assert.True(menu.OptionsCont.activeSelf);
		menu.desactivaOps();
		Assert.False(menu.OptionsCont.activeSelf);
	}
}

public class TutorialTests : Prova {
	/// <summary>
	/// Returns the dots' sprite ids in child order, so one entry per page; the 0 sits at the
	/// current page, e.g. {1, 0, 1} on page two.
	/// </summary>
	static int[] Boletes(instrusGestor gestor) {
		return gestor.bolitaCont.transform.children.Select(t => t.GetComponent<tk2dSprite>().spriteId).ToArray();
	}

	static Animation Anim(string nom, string fill) {
		return GameObject.Find(nom).transform.FindChild(fill).animation;
	}

	[Fact]
	public void TutorialOpensOnPageOne() {
		instrusGestor gestor = Escenes.Tutorial();
		Engine.Frame();
		Assert.True(gestor.frame1.activeSelf);
		Assert.False(gestor.frame2.activeSelf);
		Assert.False(gestor.frame3.activeSelf);
		Assert.Equal("correr", Anim("perso_fr1", "Badplayer").playing);
		Assert.False(gestor.fletxaE.activeSelf);
		Assert.True(gestor.fletxaD.activeSelf);
		Assert.Equal(new[] { 0, 1, 1 }, Boletes(gestor));
	}

	[Fact]
	public void ArrowsTurnThePagesAndStopAtTheEnds() {
		instrusGestor gestor = Escenes.Tutorial();
		Engine.Frame();
		gestor.gestioFlextes("fletx_dret");
		Assert.True(gestor.frame2.activeSelf);
		Assert.False(gestor.frame1.activeSelf);
		Assert.Equal("correr", Anim("perso_fr2", "Badplayer").playing);
		Assert.True(gestor.fletxaE.activeSelf && gestor.fletxaD.activeSelf);
		Assert.Equal(new[] { 1, 0, 1 }, Boletes(gestor));

		// A press while already on page three must be ignored, leaving frameNum at 3.
		gestor.gestioFlextes("fletx_dret");
		gestor.gestioFlextes("fletx_dret");
		Engine.Run(0.4);
		Assert.Equal(3, gestor.frameNum);
		Assert.True(gestor.frame3.activeSelf);
		Assert.False(gestor.frame2.activeSelf);
		Assert.False(gestor.fletxaD.activeSelf);
		Assert.Equal("choque", Anim("perso_fr3", "Badplayer").playing);
		Assert.Equal(new[] { 1, 1, 0 }, Boletes(gestor));

		// Two presses reach page one and the third is ignored there.
		for (int i = 0; i < 3; i++) gestor.gestioFlextes("fletx_esq");
		Assert.Equal(1, gestor.frameNum);
		Assert.True(gestor.frame1.activeSelf);
		Assert.False(gestor.frame3.activeSelf);
		Assert.False(gestor.fletxaE.activeSelf);
		Assert.Equal(new[] { 0, 1, 1 }, Boletes(gestor));
	}

	[Fact]
	public void PageThreeLoopsTheDodgeToAlternatingSides() {
		instrusGestor gestor = Escenes.Tutorial();
		Engine.Frame();
		gestor.gestioFlextes("fletx_dret");
		gestor.gestioFlextes("fletx_dret");
		Transform perso = GameObject.Find("perso_fr3").transform;
		Animation malo1 = Anim("malo1", "maloPlayer");
		// Times add up: at 0.6 s the character is at x 75, at 1.9 s at x 322 with malo3 colliding,
		// and at 3.15 s back at 75.
		Engine.Run(0.6);
		Assert.Equal(75, perso.position.x);
		Assert.Equal(new[] { "caiguda_E" }, malo1.queued);
		Engine.Run(0.8);
		Assert.Equal(new[] { "caiguda_E", "correr" }, malo1.queued);
		Engine.Run(0.5);
		Assert.Equal(322, perso.position.x);
		Assert.Equal("choque", Anim("malo3", "maloPlayer").playing);
		Engine.Run(1.25);
		Assert.Equal(75, perso.position.x);
	}
}
