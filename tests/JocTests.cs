/*
 * Plays the game scene from Escenes.Joc on the Engine frame loop and checks how the runner and the
 * scripts around it behave: kick-off, steering and centring, bonuses, charging rows, spins,
 * crashes, going out of bounds and the touchdown. Each test moves time with Engine.Run or
 * Engine.Frame and hands in triggers and collisions itself, through Program.Toca, Program.Fila and
 * the Gira and Xoca helpers. The order of those calls is therefore the order in which the runner
 * meets things.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class JocTests : Prova {
	[Fact]
	public void FlyInAndKickOff() {
		caracter_scr perso = Escenes.Joc();
		Transform cam = GameObject.Find("cam").transform;
		// After 75 frames, the camera, built at z -1100, must have moved 20 to 100 forward.
		Engine.Run(1.5);
		Assert.InRange(cam.position.z, -1080, -1000);
		Assert.False(perso.pilotaOjb.renderer.enabled);
		// Another 61 frames puts the scene at 2.72 s. By then the ball shows, Pilla_bola plays
		// with correr queued and the running sound is on, while iniciar is still false.
		Engine.Run(1.22);
		Assert.True(perso.pilotaOjb.renderer.enabled);
		Assert.Equal("Pilla_bola", perso.caracterAnim.animation.playing);
		Assert.Equal(new[] { "correr" }, perso.caracterAnim.animation.queued);
		Assert.True(GameObject.Find("correr_snd").GetComponent<AudioSource>().isPlaying);
		Assert.False(perso.iniciar);
		Engine.Run(0.3);
		// By 3.02 s the camera is pitched 25 degrees and following, and the runner moves at the
		// velocitat of 60 set in Escenes.
		Assert.Equal(25, cam.rotation.x);
		Assert.True(cam.GetComponent<camFollow>().enabled);
		Assert.Equal(60, perso.rigidbody.velocity.z);
		Assert.True(Control().pause_bt.activeSelf);
		// One more frame lets camFollow's Start take its offset. Fifty frames later the offset
		// must be unchanged to two decimals, because Update keeps position at target plus offset.
		Engine.Frame();
		float offset = cam.position.z - perso.transform.position.z;
		Assert.InRange(offset, -40, -20);
		Engine.Run(1);
		Assert.Equal(offset, cam.position.z - perso.transform.position.z, 2);
	}

	[Fact]
	public void ArrowsSteerAndTheRunnerDriftsBackToTheCentre() {
		caracter_scr perso = Comenca();
		Engine.held.Add(KeyCode.LeftArrow);
		// The arrow is held for 10 frames, then released. Two seconds later the runner must be
		// back at x 0 and at rest.
		Engine.Run(0.2);
		Engine.held.Clear();
		Assert.True(perso.rigidbody.velocity.x < 0 && perso.transform.position.x < 0);
		Engine.Run(2);
		Assert.Equal(0, perso.transform.position.x);
		Assert.Equal(0, perso.rigidbody.velocity.x);

		Engine.Collide(perso.gameObject, GameObject.Find("fora"));
		Engine.held.Add(KeyCode.RightArrow);
		// After hitting fora, the right arrow has no effect for 0.3 s but does by 0.4 s.
		Engine.Run(0.3);
		Assert.Equal(0, perso.rigidbody.velocity.x);
		Engine.Run(0.1);
		Assert.True(perso.rigidbody.velocity.x > 0);
	}

	[Fact]
	public void CentringSnapsOnlyInsideTwoOfTheLine() {
		caracter_scr perso = Comenca();
		// From x 3, one frame sets the x velocity to -2. At -1.9, which is within 2 of the line,
		// the runner snaps to 0 and stops.
		perso.transform.position = new Vector3(3, 0, perso.transform.position.z);
		Engine.Frame();
		Assert.Equal(-2, perso.rigidbody.velocity.x);
		perso.transform.position = new Vector3(-1.9f, 0, perso.transform.position.z);
		Engine.Frame();
		Assert.Equal(0, perso.transform.position.x);
		Assert.Equal(0, perso.rigidbody.velocity.x);
	}

	[Fact]
	public void BonusIsPickedUp() {
		Comenca();
		GameObject bonus = GameObject.Find("bonus");
		Program.Toca(bonus);
		Assert.Equal(2, Control().getBonus());
		// The bonus hides itself, so the next Find("bonus") returns the scene's second bonus.
		Assert.False(bonus.activeSelf);
		Assert.True(GameObject.Find("bonus_snd").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void RowChargesAndItsRivalReacts() {
		caracter_scr perso = Comenca();
		GameObject fila = Escenes.Fila("fila_1"), malo = Escenes.Malo("fila_1");
		Transform bad = malo.transform.FindChild("Badplayer");
		float z = fila.transform.position.z;
		Program.Toca(fila.transform.FindChild("iniciozona").gameObject);
		Engine.Run(0.5);
		// fila_1 starts at z -800 and must have charged past -820 in 0.5 s.
		Assert.True(fila.transform.position.z < z - 20);

		Program.Toca(Escenes.Zona(malo, "zonaAnim"));
		Assert.Equal("choque", bad.animation.playing);
		Assert.Equal(new[] { "correr" }, bad.animation.queued);
		Assert.Equal("choque", perso.caracterAnim.animation.playing);

		Program.Toca(Escenes.Zona(malo, "zonaAccio"));
		Engine.Frame();
		Assert.Same(malo, perso.rivalActiu);
		Assert.Equal(180, bad.rotation.y);
		Assert.False(bad.collider.isTrigger);
		// Escenes gives Badplayer no rigidbody, so this one, with mass 80, was added during the
		// run.
		Assert.Equal(80, bad.rigidbody.mass);

		Program.Toca(Escenes.Zona(malo, "estatAccio"));
		z = fila.transform.position.z;
		Engine.Run(0.5);
		// estatAccio stops the row, so its z holds still and maloLook is gone.
		Assert.Equal(z, fila.transform.position.z);
		Assert.Null(bad.GetComponent<maloLook>());
		Assert.False(bad.collider.isTrigger);
	}

	/// <summary>The runner reaches a row from the right and presses space at its side trigger.</summary>
	static GameObject Gira(string fila) {
		GameObject malo = Program.Fila(fila, "vincDreta");
		Program.Toca(GameObject.Find("rotar_col_dreta"));
		// A single frame with Space pressed: pressed is cleared at the end of each frame, so
		// GetKeyDown sees it only once.
		Engine.Frame(KeyCode.Space);
		return malo;
	}

	[Fact]
	public void SpinsPastThreeRowsAndUnlocksTheFirstAndThird() {
		caracter_scr perso = Comenca();
		Program.Toca(GameObject.Find("bonus"));
		Program.Toca(GameObject.Find("bonus"));
		GameObject malo = Gira("fila_1");
		Assert.Equal(2, Control().bonusAgafats);
		Assert.Equal(25, perso.rigidbody.velocity.x);
		Assert.Null(malo.transform.FindChild("Badplayer").rigidbody);
		// Skip(1) passes over iniciozona, leaving the row's three rivals.
		Assert.All(Escenes.Fila("fila_1").transform.children.Skip(1), m => {
			Assert.True(m.GetComponent<malos_scr>().noActivado);
			Assert.True(m.FindChild("Badplayer").collider.isTrigger);
		});
		Assert.Equal(new[] { "unlock_por_los_pelos=1" }, MiniJuegos.sent);
		// A second Space in the next frame leaves the count at 2.
		Engine.Frame(KeyCode.Space);
		Assert.Equal(2, Control().bonusAgafats);
		Engine.Run(0.6);
		Assert.Equal(-360, perso.transform.rotation.y);

		foreach (string fila in new[] { "fila_4", "fila_8" }) {
			Program.Toca(GameObject.Find("finZona"));
			Gira(fila);
		}
		// After three spins the count has gone from 2 to 0, and GA holds three Rotando:1 events.
		Assert.Equal(0, Control().bonusAgafats);
		Assert.Equal(new[] { "unlock_por_los_pelos=1", "unlock_twister_man=1" }, MiniJuegos.sent);
		Assert.Equal(new[] { "Rotando:1", "Rotando:1", "Rotando:1" }, GA.API.Design.sent);
	}

	[Fact]
	public void SpinPromptShowsAndHidesAndNoBonusSpinsNothing() {
		caracter_scr perso = Comenca();
		Gira("fila_1");
		Assert.True(Control().rotar_sp.activeSelf);
		Assert.True(perso.rotating);
		Program.Toca(GameObject.Find("finZona"));
		GameObject malo = Gira("fila_4");
		// The second spin comes with no bonus left, so it does not turn the runner and GA gets no
		// second event.
		Assert.False(perso.rotating);
		Assert.Single(GA.API.Design.sent);
		Program.Toca(Escenes.Zona(malo, "estatAccio"));
		// Passing estatAccio hides the spin prompt again.
		Assert.False(Control().rotar_sp.activeSelf);
	}

	[Fact]
	public void SpaceInTheActionZoneAwayFromTheSidesSpinsForShow() {
		caracter_scr perso = Comenca();
		GameObject malo = Program.Fila("fila_1", "vincDreta");
		// Space here never touched rotar_col_dreta. No bonus is spent and the rival stays active,
		// yet the runner still turns 360 degrees over 0.7 s with no GA event.
		Engine.Frame(KeyCode.Space);
		Assert.Equal(0, Control().bonusAgafats);
		Assert.False(perso.rotating);
		Assert.False(malo.GetComponent<malos_scr>().noActivado);
		Engine.Run(0.7);
		Assert.Equal(360, perso.transform.rotation.y);
		Assert.Empty(GA.API.Design.sent);
	}

	/// <summary>The runner reaches a row from the left, passes its action state and meets its rival.</summary>
	static GameObject Xoca(string fila) {
		GameObject malo = Program.Fila(fila, "vincEsquerra");
		Program.Toca(Escenes.Zona(malo, "estatAccio"));
		// The collision is handed to both sides, so the runner's scripts and the rival's Badplayer
		// each receive it.
		Engine.Collide(GameObject.Find("caracter_cont"), Escenes.Zona(malo, "Badplayer"));
		return malo;
	}

	[Fact]
	public void KnocksARivalDownWithABonus() {
		caracter_scr perso = Comenca();
		Program.Toca(GameObject.Find("bonus"));
		GameObject malo = Xoca("fila_1");
		Transform bad = malo.transform.FindChild("Badplayer");
		Assert.Equal("caiguda_E", bad.animation.playing);
		Assert.Equal(new[] { "risa" }, bad.animation.queued);
		Assert.Null(bad.rigidbody);
		Assert.Null(bad.collider);
		// One bonus was picked up and the crash leaves the count at 1.
		Assert.Equal(1, Control().bonusAgafats);
		Assert.Equal(new[] { "unlock_el_muro=1" }, MiniJuegos.sent);
		Assert.Equal(new[] { "Rompiendo:1" }, GA.API.Design.sent);
		Assert.False(perso.mort);
		Engine.Run(1.4);
		// The knocked rival is destroyed between 1.4 s and 1.6 s. Destroy also takes its Badplayer
		// out of Engine.objects.
		Assert.False(malo.destroyed);
		Engine.Run(0.2);
		Assert.True(malo.destroyed);
		Assert.DoesNotContain(bad.gameObject, Engine.objects);
	}

	[Fact]
	public void WhileImmuneANeighbourMetAfterACrashFalls() {
		Comenca();
		Program.Toca(GameObject.Find("bonus"));
		Program.Toca(GameObject.Find("bonus"));
		Gira("fila_1");
		Transform vei = Escenes.Malo("fila_1", 0).transform.FindChild("Badplayer");
		Program.Toca(vei.gameObject);
		// Just after a spin, touching a neighbour leaves its animation untouched.
		Assert.Null(vei.animation.playing);

		Program.Toca(GameObject.Find("finZona"));
		Xoca("fila_4");
		Assert.Equal(new[] { "Rotando:1", "Rompiendo:1" }, GA.API.Design.sent);
		vei = Escenes.Malo("fila_4", 2).transform.FindChild("Badplayer");
		Program.Toca(vei.gameObject);
		// After a crash, the neighbour on the other side falls, and risa is queued within 0.72 s.
		Assert.Equal("caiguda_E", vei.animation.playing);
		Engine.Run(0.72);
		Assert.Equal(new[] { "risa" }, vei.animation.queued);
	}

	[Fact]
	public void CaughtInTheLastRowOfTheLastModule() {
		caracter_scr perso = Comenca();
		// With no bonus, meeting the rival in fila_8 ends the run: fila_8 is the last row of
		// modul0, the only module.
		GameObject malo = Xoca("fila_8");
		Transform bad = malo.transform.FindChild("Badplayer");
		Assert.True(perso.mort);
		Assert.False(Control().ganado);
		Assert.Equal(0, perso.rigidbody.velocity.z);
		Assert.Equal("caiguda", perso.caracterAnim.animation.playing);
		Assert.Equal("choque", bad.animation.playing);
		Assert.Equal("risa", Escenes.Malo("fila_8", 0).transform.FindChild("Badplayer").animation.playing);
		Assert.Equal(new[] { "unlock_la_yarda_maldita=1" }, MiniJuegos.sent);
		Assert.Equal(new[] { "PartidaPerdida:1" }, GA.API.Design.sent);
		// At 1.22 s the catcher celebrates and the laugh sound plays. 3.5 s later the placaje clip
		// and the loss sprite show.
		Engine.Run(1.22);
		Assert.Equal("Celebration", bad.animation.playing);
		Assert.True(GameObject.Find("risa_snd").GetComponent<AudioSource>().isPlaying);
		Engine.Run(3.5);
		Assert.Equal("placaje", GameObject.Find("video").GetComponent<tk2dSpriteAnimator>().playing.name);
		Assert.True(Control().perdido_sp.activeSelf);
		Assert.False(Control().ganado_sp.activeSelf);
	}

	[Fact]
	public void AfterTheCatchOnlyTheRivalsReact() {
		caracter_scr perso = Comenca();
		GameObject malo = Xoca("fila_1");
		// A catch in fila_1 sends no MiniJuegos stat, unlike the one in fila_8.
		Assert.Empty(MiniJuegos.sent);
		Transform bad = malo.transform.FindChild("Badplayer");
		Program.Toca(Escenes.Zona(malo, "zonaAnim"));
		Engine.Run(0.52);
		Assert.Equal("Celebration", bad.animation.playing);
		Engine.Collide(perso.gameObject, bad.gameObject);
		// Once the runner is caught, a further collision only queues another Celebration.
		Assert.Equal(new[] { "Celebration" }, bad.animation.queued);
		Program.Toca(GameObject.Find("bonus"));
		Assert.Equal(1, Control().bonusAgafats);
	}

	[Fact]
	public void OutOfBoundsStopsTheRunner() {
		caracter_scr perso = Comenca();
		Program.Toca(GameObject.Find("fora"));
		Assert.True(perso.mort);
		Assert.Equal(0, perso.rigidbody.velocity.z);
		Assert.Equal("Fallo", perso.caracterAnim.animation.playing);
		// Touching fora stops the runner at once: it plays Fallo and the running sound is off.
		Assert.False(GameObject.Find("correr_snd").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void TouchdownWinsTheRun() {
		caracter_scr perso = Comenca();
		Program.Toca(GameObject.Find("zonaTouchDown"));
		Assert.True(Control().ganado);
		Engine.Run(1.1);
		// 1.1 s after the touchdown the runner has lost its rigidbody, the held ball is hidden and
		// the loose ball is in the air.
		Assert.Null(perso.rigidbody);
		Assert.Equal("Celebration", perso.caracterAnim.animation.playing);
		Assert.False(perso.pilotaOjb.renderer.enabled);
		Assert.True(perso.pilota_suelta.transform.position.y > 0);
		Engine.Run(5);
		Transform cam = GameObject.Find("cam").transform;
		// Five seconds later camFollow is gone and SmoothLookAt aims at the Marcador, while the
		// touchdown clip and the win sprite show.
		Assert.Null(cam.GetComponent<camFollow>());
		Assert.True(cam.GetComponent<SmoothLookAt>().enabled);
		Assert.Same(perso.marcador.transform, cam.GetComponent<SmoothLookAt>().target);
		Assert.Equal("touchdown", GameObject.Find("video").GetComponent<tk2dSpriteAnimator>().playing.name);
		Assert.True(Control().ganado_sp.activeSelf);
	}
}
