/// <summary>
/// Runs one player run from intro to win or loss. Start looks up scene objects, flies the camera in
/// over tempsTravelling seconds, then sets the player moving forward along z at velocitat and sets
/// iniciar. Update, while not paused, does three things: arrow keys push the player sideways, space
/// spins past a rival inside an action zone when a bonus is left, and with no keys held the player
/// is pulled back to x = 0. Trigger callbacks set the flags Update reads, and the "finZona" trigger
/// clears them through resetPerso for the next row. The win path (jocPassat) and the loss path
/// (mortPerson, foraPerson) both end in pararPlayer, which clears clicable so input stops.
/// </summary>
[global::System.SerializableAttribute()]
public class caracter_scr : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Start sets this to the script's own GameObject; every velocity, force and spin tween goes
    /// through its rigidbody and transform.
    /// </summary>
    public UnityEngine.GameObject persoObj;
    public bool saltant;
    /// <summary>
    /// Update handles input only while this is true; Start sets it true, and pararPlayer is the
    /// only place that sets it false, so input stays off after a win or loss.
    /// </summary>
    public bool clicable;
    public UnityEngine.Vector3 antigaVel;
    public UnityEngine.Vector3 angulVel;
    /// <summary>
    /// Set by mortPerson and foraPerson; while true, OnTriggerEnter ignores every trigger and
    /// OnCollisionEnter ignores "fora".
    /// </summary>
    public bool mort;
    public UnityEngine.GameObject caracterAnim;
    public UnityEngine.GameObject ingameObj;
    /// <summary>
    /// Amount added to or taken from the x-velocity on each Update frame while recentring, not
    /// scaled by frame time; Start sets 2.
    /// </summary>
    public double velTornada;
    /// <summary>
    /// Counts choquesSimultaneos calls since the last resetPerso; only the first call in a zone
    /// triggers inmunidad.
    /// </summary>
    public double choques_cntr;
    public bool passat;
    /// <summary>
    /// Forward speed along z, never assigned in this class; the run start, "fora" collisions,
    /// "finZona" and the recentring snap all write it back into the z-velocity.
    /// </summary>
    public double velocitat;
    /// <summary>
    /// Set by the "rotar_col_dreta" trigger and cleared by anularClicRotar or resetPerso; it
    /// selects the right-hand spin (-360 on y, +25 x-velocity).
    /// </summary>
    public bool rotarBoolDret;
    public bool rotarBoolEsq;
    /// <summary>
    /// Both kinds of spin need this; setZonaAccio sets it and resetPerso clears it.
    /// </summary>
    public bool dinsZonaAccio;
    /// <summary>
    /// Set when a real spin starts; while true the recentring branch in Update is skipped, so the
    /// spin's sideways kick of 25 is not pulled back, until resetPerso clears it.
    /// </summary>
    public bool TrampaKeyClicada;
    /// <summary>
    /// Blocks a second real spin in the same zone; resetPerso clears it and getRotarBool exposes
    /// it.
    /// </summary>
    public bool rotating;
    /// <summary>
    /// Read from control_script on every active Update frame; comprovaGiroBonus and BonusComprover
    /// compare against this copy.
    /// </summary>
    public double numBonus;
    /// <summary>
    /// Must be set through setRivalActiu before a real spin, inmunidad, mortPerson or ferRiureFila
    /// runs, because each of them dereferences it.
    /// </summary>
    public UnityEngine.GameObject rivalActiu;
    /// <summary>
    /// Force along x applied on every frame an arrow key is held; Start sets 10000, and holding
    /// both arrows cancels out.
    /// </summary>
    public double fuerzaGiro;
    public bool inmune;
    public UnityEngine.GameObject camer;
    public bool iniciar;
    /// <summary>
    /// Start sets it to 3; the camera move and rotation take this long, and the first wait is 0.3 s
    /// shorter.
    /// </summary>
    public double tempsTravelling;
    public UnityEngine.GameObject DustParticles;
    /// <summary>
    /// Duration of the row tween started by moureFila.
    /// </summary>
    public double velTempsRivals;
    public UnityEngine.GameObject FilaMoure;
    public UnityEngine.GameObject marcador;
    public tk2dSpriteAnimator animatedSprite;
    public UnityEngine.GameObject pantallaVideo;
    public tk2dSpriteAnimationClip clipVideo;
    public bool firstDolent;
    /// <summary>
    /// Ensures control_script.mostraRotar is called once per showing; anularClicRotar sets it back
    /// to false.
    /// </summary>
    public bool mostrantSpriteGiro;
    /// <summary>
    /// Nothing in this class sets it; while true, Update does nothing.
    /// </summary>
    public bool paused;
    public UnityEngine.GameObject tornado_sp;
    public UnityEngine.GameObject destruttore_sp;
    public UnityEngine.GameObject pilotaOjb;
    public UnityEngine.GameObject pilota_suelta;
    public UnityEngine.GameObject tornadoSound;
    public UnityEngine.GameObject winner_snd;
    public UnityEngine.GameObject fallo_snd;
    public UnityEngine.GameObject publicTouchDown_snd;
    public UnityEngine.GameObject recepcio_snd;
    /// <summary>
    /// Number of real spins so far; logroRotar reads it before adding one, and nothing in this
    /// class resets it.
    /// </summary>
    public double rotacionesLogro;
    public UnityEngine.GameObject scenariObj;
    /// <summary>
    /// True for 0.35 s after a physical collision with "fora"; Update ignores input during that
    /// window.
    /// </summary>
    public bool foraBool;
    /// <summary>
    /// Set by a spin done without a side trigger; a later real spin or mortPerson stops its tween
    /// on persoObj first.
    /// </summary>
    public bool rotandoFalso;
    
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so the yields below stagger the intro. In
    /// order: the camera flies for 3 s, the ball appears at 2.7 s, and the run starts 0.2 s later.
    /// The catch sound plays 0.55 s after that.
    /// </summary>
    public virtual global::System.Collections.IEnumerator Start() {
        tempsTravelling = 3;
        ingameObj = UnityEngine.GameObject.Find("inGameController");
        tornado_sp = UnityEngine.GameObject.Find("tornado_sp");
        winner_snd = UnityEngine.GameObject.Find("winner_snd");
        tornadoSound = UnityEngine.GameObject.Find("tornado_snd");
        recepcio_snd = UnityEngine.GameObject.Find("recepcio_snd");
        scenariObj = UnityEngine.GameObject.Find("scenario");
        fallo_snd = UnityEngine.GameObject.Find("fallar_snd");
        pilota_suelta = UnityEngine.GameObject.Find("pilota_suelta");
        publicTouchDown_snd = UnityEngine.GameObject.Find("gentTouchDown_snd");
        // The loose ball stays hidden until jocPassat shows it after a touchdown.
        pilota_suelta.SetActive(false);
        // The sprite is shrunk to 0.001 instead of being disabled; tornadoTxt grows it from this
        // size to 1 and shrinks it back to here.
        tornado_sp.transform.localScale = new UnityEngine.Vector3(0.001f, 0.001f, 0.001f);
        destruttore_sp = UnityEngine.GameObject.Find("destructor_sp");
        destruttore_sp.transform.localScale = new UnityEngine.Vector3(0.001f, 0.001f, 0.001f);
        pilotaOjb = UnityEngine.GameObject.Find("pilota");
        camer = UnityEngine.GameObject.Find("cam");
        // Camera moves linearly to (0, 11.8, -985) over tempsTravelling seconds while the RotateTo
        // below tilts it to 25 degrees on x at the same time.
        iTween.MoveTo(camer, new global::Boo.Lang.Hash() {
            {
                "y",
                11.8f
            },
            {
                "z",
                -985
            },
            {
                "x",
                0
            },
            {
                "time",
                tempsTravelling
            },
            {
                "easetype",
                iTween.EaseType.linear
            }
        }
        );
        DustParticles = UnityEngine.GameObject.Find("DustParticles");
        UnityEngine.Vector3 angles = new UnityEngine.Vector3(25, 0, 0);
        iTween.RotateTo(camer, iTween.Hash("rotation", angles, "easetype", iTween.EaseType.linear, "time", tempsTravelling));
        firstDolent = true;
        saltant = false;
        persoObj = this.gameObject;
        clicable = true;
        mort = false;
        caracterAnim = UnityEngine.GameObject.Find("caracter");
        fuerzaGiro = 10000;
        velTornada = 2;
        numBonus = 1;
        // The controller starts with one bonus; comprovaGiroBonus needs at least 1, so exactly one
        // spin is possible before any pickup.
        ingameObj.GetComponent<control_script>().bonusAgafats = numBonus;
        dinsZonaAccio = false;
        marcador = UnityEngine.GameObject.Find("Marcador");
        pantallaVideo = UnityEngine.GameObject.Find("video");
        animatedSprite = pantallaVideo.GetComponent<tk2dSpriteAnimator>();
        pilotaOjb.renderer.enabled = false;
        // With tempsTravelling at 3 this waits 2.7 s, ending just before the 3 s camera tween
        // finishes.
        yield return new UnityEngine.WaitForSeconds(((float)(tempsTravelling - 0.3f)));
        ingameObj.GetComponent<control_script>().inicioSoundCorrer();
        pilotaOjb.renderer.enabled = true;
        caracterAnim.animation.CrossFade("Pilla_bola");
        caracterAnim.animation.CrossFadeQueued("correr");
        yield return new UnityEngine.WaitForSeconds(0.2f);
        // camFollow is switched on only after the scripted camera move, so the follow script is
        // not active during the intro tween.
        camer.GetComponent<camFollow>().enabled = true;
        // Replaces the whole velocity, so the run starts at (0, 0, velocitat) whatever the body
        // had before.
        persoObj.rigidbody.velocity = new UnityEngine.Vector3(0, 0, ((float)(velocitat)));
        // Update does nothing until this is set.
        iniciar = true;
        ingameObj.GetComponent<control_script>().ponPause();
        yield return new UnityEngine.WaitForSeconds(0.55f);
        recepcio_snd.GetComponent<UnityEngine.AudioSource>().Play();
    }
    
    /// <summary>
    /// Each active frame has two outcomes. If an arrow is held or space was just pressed, input is
    /// handled. Otherwise the player drifts back to centre, unless a real spin is in progress.
    /// </summary>
    public virtual void Update() {
        if ((paused == false)) {
            if ((iniciar == true)) {
                // Refreshed every frame so bonuses picked up or spent through control_script are
                // seen at once.
                numBonus = ingameObj.GetComponent<control_script>().getBonus();
                if (((clicable == true) && (foraBool == false))) {
                    // Arrows use GetKey and count on every frame they are held; space uses
                    // GetKeyDown and counts only on the press frame. Holding space alone therefore
                    // falls through to recentring on later frames.
                    if ((UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftArrow) || (UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightArrow) || UnityEngine.Input.GetKeyDown("space")))) {
                        if ((UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftArrow) == true)) {
                            // AddForce uses the default continuous force mode, so the push builds
                            // each frame the key is held.
                            persoObj.rigidbody.AddForce(((float)(-fuerzaGiro)), 0, 0);
                        }
                        if ((UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightArrow) == true)) {
                            persoObj.rigidbody.AddForce(((float)(fuerzaGiro)), 0, 0);
                        }
                        // True when numBonus >= 1, e.g. 1 gives true and 0 gives false.
                        bool giroBonusBool = comprovaGiroBonus();
                        // A real spin needs a side trigger flag, the action zone and a bonus;
                        // without a side flag the fake-spin branch below may run instead.
                        if (((rotarBoolDret && (dinsZonaAccio && (giroBonusBool != false))) || (rotarBoolEsq && (dinsZonaAccio && (giroBonusBool != false))))) {
                            // Shows the spin prompt once and does not call it again every frame.
                            if ((mostrantSpriteGiro == false)) {
                                mostrantSpriteGiro = true;
                                ingameObj.GetComponent<control_script>().mostraRotar();
                            }
                            if (UnityEngine.Input.GetKeyDown("space")) {
                                UnityEngine.Debug.Log(("PICAR ROTAR tinc bonus?" + giroBonusBool));
                                // Only one real spin per zone is allowed; rotating stays true
                                // until resetPerso.
                                if ((rotating == false)) {
                                    // iTween.Stop ends every tween on persoObj, so a fake spin
                                    // still turning does not stack with the new 360 degree spin.
                                    if ((rotandoFalso == true)) {
                                        iTween.Stop(persoObj);
                                    }
                                    // The rival's "Badplayer" collider becomes a trigger and
                                    // malos_scr removes its rigidbody, so the player no longer
                                    // collides physically with it while spinning past.
                                    UnityEngine.GameObject gmObj = rivalActiu.transform.FindChild("Badplayer").gameObject;
                                    gmObj.collider.isTrigger = true;
                                    rivalActiu.GetComponent<malos_scr>().removeRigibody();
                                    rotating = true;
                                    UnityEngine.Debug.Log("ROTANDO");
                                    this.logroRotar();
                                    GA.API.Design.NewEvent("Rotando:" + ingameObj.GetComponent<control_script>().partitActual);
                                    tornadoSound.GetComponent<UnityEngine.AudioSource>().Play();
                                    // Disables recentring so the x kick set below survives until
                                    // the zone ends.
                                    TrampaKeyClicada = true;
                                    // The bonus is spent, the whole row is made harmless by
                                    // inmunidad, and the text animation starts, all before the
                                    // spin tween begins.
                                    this.gastaBonus();
                                    this.inmunidad();
                                    StartCoroutine(this.tornadoTxt());
                                    // The right flag takes priority if both are set. Right spins
                                    // -360 on y and adds 25 to the x-velocity; left spins +360 and
                                    // subtracts 25, e.g. an x-velocity of 3 becomes 28 or -22.
                                    if (rotarBoolDret) {
                                        iTween.RotateAdd(persoObj, new global::Boo.Lang.Hash() {
                                            {
                                                "y",
                                                -360
                                            },
                                            {
                                                "time",
                                                0.6f
                                            },
                                            {
                                                "easetype",
                                                iTween.EaseType.linear
                                            }
                                        }
                                        );
                                        UnityEngine.Vector3 auxxx = persoObj.rigidbody.velocity;
                                        auxxx.x += 25;
                                        persoObj.rigidbody.velocity = auxxx;
                                    }
                                    else if (rotarBoolEsq) {
                                        iTween.RotateAdd(persoObj, new global::Boo.Lang.Hash() {
                                            {
                                                "y",
                                                360
                                            },
                                            {
                                                "time",
                                                0.6f
                                            },
                                            {
                                                "easetype",
                                                iTween.EaseType.linear
                                            }
                                        }
                                        );
                                        UnityEngine.Vector3 auxxx = persoObj.rigidbody.velocity;
                                        auxxx.x -= 25;
                                        persoObj.rigidbody.velocity = auxxx;
                                    }
                                    // Dust is hidden for 0.6 s, the same length as the spin tween.
                                    DustParticles.SetActive(false);
                                    StartCoroutine(this.reActiveDust());
                                }
                            }
                        }
                        else if ((dinsZonaAccio && (giroBonusBool != false))) {
                            if ((dinsZonaAccio && (giroBonusBool != false))) {
                                if (UnityEngine.Input.GetKeyDown("space")) {
                                    // Marks the tween so a following real spin or mortPerson can
                                    // stop it.
                                    rotandoFalso = true;
                                    this.gastaBonus();
                                    DustParticles.SetActive(false);
                                    StartCoroutine(this.reActiveDust());
                                    iTween.RotateAdd(persoObj, new global::Boo.Lang.Hash() {
                                        {
                                            "y",
                                            360
                                        },
                                        {
                                            "time",
                                            0.6f
                                        },
                                        {
                                            "easetype",
                                            iTween.EaseType.linear
                                        }
                                    }
                                    );
                                }
                            }
                        }
                    }
                    else if ((TrampaKeyClicada == false)) {
                        // The change builds up frame by frame. From x = 5 with an x-velocity of 0
                        // and velTornada 2, the velocity goes -2, -4, -6 until the player enters
                        // the snap band below.
                        if ((persoObj.transform.position.x > 0)) {
                            UnityEngine.Vector3 velXQueda2 = persoObj.rigidbody.velocity;
                            velXQueda2.x = (float)(velXQueda2.x - velTornada);
                            persoObj.rigidbody.velocity = velXQueda2;
                        }
                        else if ((persoObj.transform.position.x < 0)) {
                            UnityEngine.Vector3 velXQueda2a = persoObj.rigidbody.velocity;
                            velXQueda2a.x = (float)(velXQueda2a.x + velTornada);
                            persoObj.rigidbody.velocity = velXQueda2a;
                        }
                        // Strictly inside (-2, 2), the player is snapped to x = 0, its x-velocity
                        // is zeroed and the forward speed is restored; at exactly ±2 there is no
                        // snap.
                        if ((persoObj.transform.position.x < 2)) {
                            if ((persoObj.transform.position.x > -2)) {
                                UnityEngine.Vector3 posX2 = persoObj.transform.position;
                                posX2.x = 0;
                                persoObj.transform.position = posX2;
                                UnityEngine.Vector3 velAuxX2a = persoObj.rigidbody.velocity;
                                velAuxX2a.x = 0;
                                persoObj.rigidbody.velocity = velAuxX2a;
                                UnityEngine.Vector3 velAux2 = persoObj.rigidbody.velocity;
                                velAux2.z = (float)velocitat;
                                persoObj.rigidbody.velocity = velAux2;
                            }
                        }
                    }
                }
            }
        }
    }
    
    //Function: logroRotar
    //Description: Compta les rotacions per desbloquejar logros
    public virtual void logroRotar() {
        // The counter is checked before it is increased, so the first real spin (count 0) reports
        // one stat and the third (count 2) reports the other; later spins report nothing.
        if ((rotacionesLogro == 0)) {
            UnityEngine.Debug.Log("unlock_por_los_pelos ");
            global::MiniJuegos.Stat("unlock_por_los_pelos", 1);
        }
        if ((rotacionesLogro == 2)) {
            UnityEngine.Debug.Log("unlock_twister_man");
            global::MiniJuegos.Stat("unlock_twister_man", 1);
        }
        rotacionesLogro++;
    }
    
    //Function: tornadoTxt
    //Description: Fa la animacio del tornado
    public virtual global::System.Collections.IEnumerator tornadoTxt() {
        // Timeline of 1.5 s in all: the sprite is shown and grows to full size over 0.25 s. It
        // holds until 1.25 s after the start, shrinks over 0.25 s and is then hidden.
        tornado_sp.renderer.enabled = true;
        iTween.ScaleTo(tornado_sp, new global::Boo.Lang.Hash() {
            {
                "x",
                1
            },
            {
                "y",
                1
            },
            {
                "z",
                1
            },
            {
                "time",
                0.25f
            },
            {
                "easetype",
                iTween.EaseType.linear
            }
        }
        );
        yield return new UnityEngine.WaitForSeconds(1.25f);
        iTween.ScaleTo(tornado_sp, new global::Boo.Lang.Hash() {
            {
                "x",
                0.001f
            },
            {
                "y",
                0.001f
            },
            {
                "z",
                0.001f
            },
            {
                "time",
                0.25f
            },
            {
                "easetype",
                iTween.EaseType.linear
            }
        }
        );
        yield return new UnityEngine.WaitForSeconds(0.25f);
        tornado_sp.renderer.enabled = false;
    }
    
    //Function: destruttoreTxt
    //Description: Fa la animacio del destuidor
    public virtual global::System.Collections.IEnumerator destruttoreTxt() {
        // Same 1.5 s grow, hold, shrink and hide timeline as tornadoTxt, applied to
        // destruttore_sp.
        destruttore_sp.renderer.enabled = true;
        iTween.ScaleTo(destruttore_sp, new global::Boo.Lang.Hash() {
            {
                "x",
                1
            },
            {
                "y",
                1
            },
            {
                "z",
                1
            },
            {
                "time",
                0.25f
            },
            {
                "easetype",
                iTween.EaseType.linear
            }
        }
        );
        yield return new UnityEngine.WaitForSeconds(1.25f);
        iTween.ScaleTo(destruttore_sp, new global::Boo.Lang.Hash() {
            {
                "x",
                0.001f
            },
            {
                "y",
                0.001f
            },
            {
                "z",
                0.001f
            },
            {
                "time",
                0.25f
            },
            {
                "easetype",
                iTween.EaseType.linear
            }
        }
        );
        yield return new UnityEngine.WaitForSeconds(0.25f);
        destruttore_sp.renderer.enabled = false;
    }
    
    //Function: reActiveDust
    //Description: Reactiva les particules de la pols dels peus
    public virtual global::System.Collections.IEnumerator reActiveDust() {
        // 0.6 s matches the 0.6 s spin tweens that hide the dust.
        yield return new UnityEngine.WaitForSeconds(0.6f);
        DustParticles.SetActive(true);
    }
    
    //Function: setRivalActiu
    //Description: Estableix el rival actiu davant per rotar
    public virtual void setRivalActiu(UnityEngine.GameObject ob) {
        rivalActiu = ob;
    }
    
    //Function: OnCollisionEnter
    //Description: Comprova les colisions amd els objectes
    public virtual global::System.Collections.IEnumerator OnCollisionEnter(UnityEngine.Collision collision) {
        // Unity can run OnCollisionEnter as a coroutine, which allows the wait below. A physical
        // hit on "fora" only keeps the forward speed and blocks input for 0.35 s; a trigger named
        // "fora" ends the run instead.
        if (collision.gameObject.transform.name == "fora") {
            if ((mort == false)) {
                UnityEngine.Vector3 r = persoObj.rigidbody.velocity;
                r.z = (float)velocitat;
                persoObj.rigidbody.velocity = r;
                foraBool = true;
                UnityEngine.Debug.Log("NO POTS");
                yield return new UnityEngine.WaitForSeconds(0.35f);
                UnityEngine.Debug.Log("JA POTS");
                foraBool = false;
            }
        }
    }
    
    //Function: OnTriggerEnter
    //Description: Comprova els triggers de col.lisio
    public virtual void OnTriggerEnter(UnityEngine.Collider other) {
        // After mort is set, every trigger is ignored. Each name is checked separately, so one
        // collider matches at most the branch with its own name.
        if (mort == false) {
            if (other.gameObject.transform.name == "fora") {
                foraPerson();
            }
            // The pickup is deactivated after control_script.setBonus, so the same object cannot
            // be collected twice.
            if (other.gameObject.transform.name == "bonus") {
                UnityEngine.GameObject bnsSnd = UnityEngine.GameObject.Find("bonus_snd");
                bnsSnd.GetComponent<UnityEngine.AudioSource>().Play();
                ingameObj.GetComponent<control_script>().setBonus();
                other.gameObject.SetActive(false);
            }
            // End of a row zone: the forward speed is restored and resetPerso clears the spin and
            // immunity flags so the next zone starts fresh.
            if (other.gameObject.transform.name == "finZona") {
                UnityEngine.Vector3 r = persoObj.rigidbody.velocity;
                r.z = (float)velocitat;
                persoObj.rigidbody.velocity = r;
                UnityEngine.Debug.Log("FIN ZONA");
                resetPerso();
            }
            if (other.gameObject.transform.name == "iniciozona") {
                // The trigger's parent is treated as the rival row; it is kept in FilaMoure so
                // pararFila can stop the same row later.
                FilaMoure = other.transform.parent.gameObject;
                moureFila(FilaMoure);
                UnityEngine.Debug.Log("INICI ZONA " + FilaMoure.transform.name);
            }
            if (other.gameObject.transform.name == "zonaTouchDown") {
                // Starts the win sequence; mort stays false, but pararPlayer inside jocPassat
                // turns input off 0.2 s later.
                StartCoroutine(jocPassat());
                UnityEngine.Debug.Log("zonaTouchDown");
            }
            // Side flags only turn on here; anularClicRotar or resetPerso turn them off.
            if (other.gameObject.transform.name == "rotar_col_dreta") {
                rotarBoolDret = true;
            }
            if (other.gameObject.transform.name == "rotar_col_esq") {
                rotarBoolEsq = true;
            }
        }
    }
    
    //Function: moureFila
    //Description: Fa moure la fila rival cap al jugador
    public virtual void moureFila(UnityEngine.GameObject obj) {
        // Target is 190 units lower on z than the row's current position, e.g. z 500 moves to 310,
        // reached linearly over velTempsRivals seconds.
        double moure = (obj.transform.position.z - 190);
        iTween.MoveTo(obj, new global::Boo.Lang.Hash() {
            {
                "z",
                moure
            },
            {
                "time",
                velTempsRivals
            },
            {
                "easetype",
                iTween.EaseType.linear
            }
        }
        );
    }
    
    //Function: pararFila
    //Description: Para el moviment de la fila
    public virtual void pararFila() {
        // Stops every tween on the row stored by the last "iniciozona" trigger.
        iTween.Stop(FilaMoure);
    }
    
    //Function: BonusComprover
    //Description: Comprova si hi ha mes d'un bonus
    public virtual bool BonusComprover() {
        bool koo;
        koo = default(bool);
        // True only for more than one bonus: 2 gives true, 1 or 0 gives false; a NaN matches
        // neither test and keeps the default false.
        if ((numBonus > 1)) {
            koo = true;
        }
        else if ((numBonus <= 1)) {
            koo = false;
        }
        return koo;
    }
    
    //Function: comprovaGiroBonus
    //Description: Comprova si hi ha bonus girar per executar l'accio o no
    public virtual bool comprovaGiroBonus() {
        bool koo;
        koo = default(bool);
        // True for numBonus of 1 or more, e.g. 0.5 gives false and 1 gives true.
        if ((numBonus < 1)) {
            koo = false;
        }
        else {
            koo = true;
        }
        return koo;
    }
    
    //Function: mortPerson
    //Description: S'executa quan el jugador es atrapat per un rival
    public virtual global::System.Collections.IEnumerator mortPerson() {
        // If a fake spin is under way, its tween is stopped and the player is turned back to zero
        // rotation over 0.3 s so the fall starts upright.
        if ((rotandoFalso == true)) {
            iTween.Stop(persoObj);
            UnityEngine.Vector3 angles = new UnityEngine.Vector3(0, 0, 0);
            iTween.RotateTo(persoObj, iTween.Hash("rotation", angles, "easetype", iTween.EaseType.linear, "time", 0.3f));
        }
        mort = true;
        // The loss is reported to the controller before the player is stopped and the row is set
        // laughing.
        ingameObj.GetComponent<control_script>().ganadoOque(false);
        pararPlayer();
        caracterAnim.animation.CrossFade("caiguda");
        ferRiureFila();
        GA.API.Design.NewEvent("PartidaPerdida:" + ingameObj.GetComponent<control_script>().partitActual);
        // Needs rivalActiu; its "Badplayer" child is fetched now so the celebration can play after
        // the waits.
        UnityEngine.GameObject animMalo = rivalActiu.transform.FindChild("Badplayer").gameObject;
        camer.GetComponent<camFollow>().removeMe();
        fallo_snd.GetComponent<UnityEngine.AudioSource>().Play();
        UnityEngine.Debug.Log("MUERTO ");
        // Camera target z is taken now, 38 units before the marker, e.g. marker z 400 gives 362.
        double marcadorPos = (marcador.transform.position.z - 38);
        // Waits add up to 4.9 s. The rival celebrates after 1.2 s, and 3 s later the camera rises
        // to y 78 and tilts -25 on x over 1 s. Then the clip plays, and finalTouchDown is called
        // 0.2 s after the clip.
        yield return new UnityEngine.WaitForSeconds(1.2f);
        animMalo.animation.CrossFade("Celebration");
        yield return new UnityEngine.WaitForSeconds(3);
        iTween.MoveTo(camer, new global::Boo.Lang.Hash() {
            {
                "y",
                78
            },
            {
                "z",
                marcadorPos
            },
            {
                "x",
                0
            },
            {
                "time",
                1
            },
            {
                "easetype",
                iTween.EaseType.linear
            }
        }
        );
        iTween.RotateAdd(camer, new global::Boo.Lang.Hash() {
            {
                "x",
                -25
            },
            {
                "time",
                1
            },
            {
                "easetype",
                iTween.EaseType.linear
            }
        }
        );
        yield return new UnityEngine.WaitForSeconds(0.3f);
        animatedSprite.Play(animatedSprite.Library.GetClipByName("placaje"));
        yield return new UnityEngine.WaitForSeconds(0.2f);
        ingameObj.GetComponent<control_script>().finalTouchDown();
        yield return new UnityEngine.WaitForSeconds(0.2f);
        DustParticles.SetActive(false);
    }

    public virtual void ferRiureFila() {
        // The row is the parent of rivalActiu; only children named "malo" play the laugh, found
        // through their "Badplayer" child.
        UnityEngine.GameObject filaObj = rivalActiu.transform.parent.gameObject;
        UnityEngine.Debug.Log("RIU FILA " + filaObj.transform.name);
        foreach (UnityEngine.Transform rivalItem in filaObj.transform) {
            if (rivalItem.name == "malo") {
                UnityEngine.Transform seleccionat = rivalItem.FindChild("Badplayer");
                seleccionat.animation.CrossFade("risa");
            }
        }
        LogroYardaMaldita(filaObj);
    }

    //Function: LogroYardaMaldita
    //Description: Comprova si la fila es la fila_8 del modul actual per desbloquejar logro
    public virtual void LogroYardaMaldita(UnityEngine.GameObject filaObj) {
        // The row's parent must be named "fila_8", and that object's parent must be the module
        // picked from numTerres: 1 gives "modul0", 2 "modul1", 3 "modul2". Any other value leaves
        // nomModul null, so the name test fails and no stat is sent.
        UnityEngine.GameObject bigModspriteObj = filaObj.transform.parent.gameObject;
        UnityEngine.GameObject moduleObj = bigModspriteObj.transform.parent.gameObject;
        double numTerres = scenariObj.GetComponent<scenario_Constructor>().numTerres;
        string nomModul = null;
        if ((numTerres == 1)) {
            nomModul = "modul0";
        }
        else if ((numTerres == 2)) {
            nomModul = "modul1";
        }
        else if ((numTerres == 3)) {
            nomModul = "modul2";
        }
        if (bigModspriteObj.transform.name == "fila_8" && moduleObj.transform.name == nomModul) {
            UnityEngine.Debug.Log("unlock_la_yarda_maldita");
            global::MiniJuegos.Stat("unlock_la_yarda_maldita", 1);
        }
    }

    //Function: foraPerson
    //Description: S'executa quan el player surt del terreny
    public virtual void foraPerson() {
        // Compared with mortPerson, this only stops the player and plays the "Fallo" animation; no
        // result is reported and the camera is not moved here.
        mort = true;
        pararPlayer();
        caracterAnim.animation.CrossFade("Fallo");
        UnityEngine.Debug.Log("FORAAA ");
    }
    
    //Function: choquePerso
    //Description: Anim de choque en un rival i seguir corrent
    public virtual void choquePerso() {
        UnityEngine.Debug.Log("ROMPE RALF!");
        // The hit animation plays first and running is queued to resume after it.
        caracterAnim.animation.CrossFade("choque");
        caracterAnim.animation.CrossFadeQueued("correr");
    }
    
    //Function: particleChoque
    //Description: Emet les particules de choque durant un moment
    public virtual global::System.Collections.IEnumerator particleChoque() {
        // The "chocar" object is looked up on every call and emits for 0.2 s.
        UnityEngine.GameObject choquePartcl = UnityEngine.GameObject.Find("chocar");
        choquePartcl.particleEmitter.emit = true;
        yield return new UnityEngine.WaitForSeconds(0.2f);
        choquePartcl.particleEmitter.emit = false;
    }
    
    //Function: gastaBonus
    //Description: Comuniquem als controladors que hem gastat el bonus
    public virtual void gastaBonus() {
        // Both real and fake spins spend their bonus through this call.
        ingameObj.GetComponent<control_script>().wasteBonus();
    }
    
    //Function: getInmunidad
    //Description: Retorna el booleau de la variable inmunidad
    public virtual bool getInmunidad() {
        return inmune;
    }
    
    //Function: inmunidad
    //Description: Fa la fila inmune desactivant els rivals i els seus colliders
    public virtual void inmunidad() {
        // Needs rivalActiu. Every sibling named "malo" in the same row is switched off through
        // malos_scr, and its "Badplayer" collider becomes a trigger, so no rival in that row can
        // stop the player.
        inmune = true;
        UnityEngine.GameObject filaObj = rivalActiu.transform.parent.gameObject;
        UnityEngine.Debug.Log("inmunidad FILA " + filaObj.transform.name);
        foreach (UnityEngine.Transform rivalItem in filaObj.transform) {
            if (rivalItem.name == "malo") {
                rivalItem.GetComponent<malos_scr>().noActivo();
                UnityEngine.GameObject malo = rivalItem.FindChild("Badplayer").gameObject;
                malo.collider.isTrigger = true;
            }
        }
    }

    //Function: choquesSimultaneos
    //Description: Al primer choque activa la inmunitat i compta els choques
    public virtual void choquesSimultaneos(UnityEngine.Transform obj, bool caigudaDreta) {
        // Only the first call since resetPerso makes the row harmless; each call adds one to the
        // count.
        if ((choques_cntr == 0)) {
            inmunidad();
        }
        choques_cntr++;
    }
    
    //Function: getChoquesSimultaneos
    //Description: Retorna el numero de choques que ha executat
    public virtual double getChoquesSimultaneos() {
        return choques_cntr;
    }
    
    //Function: jocPassat
    //Description: S'executa quan el player arriba a la zona de touchdown
    public virtual global::System.Collections.IEnumerator jocPassat() {
        // Win timeline of 5.7 s in waits: the player turns 180 degrees and the crowd sound plays,
        // then the player stops after 0.2 s. After 0.1 s more its collider is off, and after 0.7 s
        // more its rigidbody is destroyed and the loose ball is thrown. About 4 s later the camera
        // swings to the marker, and finalTouchDown comes last.
        passat = true;
        ingameObj.GetComponent<control_script>().ganadoOque(true);
        UnityEngine.Debug.Log("JUEGO PASADOOO");
        iTween.RotateAdd(persoObj, new global::Boo.Lang.Hash() {
            {
                "y",
                180
            },
            {
                "time",
                0.5f
            },
            {
                "easetype",
                iTween.EaseType.linear
            }
        }
        );
        publicTouchDown_snd.GetComponent<UnityEngine.AudioSource>().Play();
        yield return new UnityEngine.WaitForSeconds(0.2f);
        // pararPlayer reads the rigidbody, so it must run before the rigidbody is destroyed below.
        this.pararPlayer();
        caracterAnim.animation.CrossFade("Celebration");
        yield return new UnityEngine.WaitForSeconds(0.1f);
        persoObj.collider.enabled = false;
        yield return new UnityEngine.WaitForSeconds(0.7f);
        UnityEngine.Object.Destroy(persoObj.rigidbody);
        pilotaOjb.renderer.enabled = false;
        pilota_suelta.SetActive(true);
        // The loose ball replaces the hidden held ball and gets a single force of (250, 700, 200).
        pilota_suelta.rigidbody.AddForce(250, 700, 200);
        UnityEngine.GameObject confeti = UnityEngine.GameObject.Find("particules_public");
        confeti.particleEmitter.emit = true;
        yield return new UnityEngine.WaitForSeconds(3.5f);
        iTween.RotateAdd(camer, new global::Boo.Lang.Hash() {
            {
                "x",
                -25
            },
            {
                "time",
                1
            },
            {
                "easetype",
                iTween.EaseType.easeOutQuad
            }
        }
        );
        yield return new UnityEngine.WaitForSeconds(0.5f);
        double marcadorPos = (marcador.transform.position.z - 38);
        // No easetype is given, so iTween's default ease applies to this 5 s move; the z target is
        // 38 units before the marker.
        iTween.MoveTo(camer, new global::Boo.Lang.Hash() {
            {
                "y",
                78
            },
            {
                "z",
                marcadorPos
            },
            {
                "x",
                0
            },
            {
                "time",
                5
            }
        }
        );
        // The follow script is removed and SmoothLookAt keeps the camera aimed at the marker
        // during the move.
        camer.GetComponent<camFollow>().removeMe();
        camer.GetComponent<SmoothLookAt>().target = marcador.transform;
        camer.GetComponent<SmoothLookAt>().enabled = true;
        yield return new UnityEngine.WaitForSeconds(0.5f);
        winner_snd.GetComponent<UnityEngine.AudioSource>().Play();
        animatedSprite.Play(animatedSprite.Library.GetClipByName("touchdown"));
        yield return new UnityEngine.WaitForSeconds(0.2f);
        ingameObj.GetComponent<control_script>().finalTouchDown();
    }
    
    //Function: pararPlayer
    //Description: Para el mobiment del player en cas de mort o pasat la fila per baix
    public virtual void pararPlayer() {
        // Only x and z are zeroed; y is kept, so gravity and vertical motion carry on.
        UnityEngine.Vector3 vAuxXX = persoObj.rigidbody.velocity;
        vAuxXX.x = 0;
        persoObj.rigidbody.velocity = vAuxXX;
        UnityEngine.Vector3 vAux2 = persoObj.rigidbody.velocity;
        vAux2.z = 0;
        persoObj.rigidbody.velocity = vAux2;
        // Turns off Update's input handling for good in this class; the run sounds and dust are
        // stopped here for both the win and loss paths.
        clicable = false;
        ingameObj.GetComponent<control_script>().pararSoundsCorrer();
        DustParticles.SetActive(false);
    }
    
    //Function: setZonaAccio
    //Description: Perque la variable nomes es torni true dins el collider de rotar
    public virtual void setZonaAccio() {
        // Only sets true; resetPerso, reached through the "finZona" trigger, clears it.
        dinsZonaAccio = true;
    }
    
    //Function: getZonaAccio
    //Description: retorna la variable que indica si es dins o no el collider de rotacio i Slide
    public virtual bool getZonaAccio() {
        return dinsZonaAccio;
    }
    
    //Function: anularClicRotar
    //Description: desactiva el collider dret / esq de rotar
    public virtual void anularClicRotar() {
        // Clears the side flags and hides the prompt; mostrantSpriteGiro is reset so the prompt
        // can show again. Unlike resetPerso, it keeps rotating and the zone flag.
        rotarBoolDret = false;
        rotarBoolEsq = false;
        ingameObj.GetComponent<control_script>().amagaRotar();
        mostrantSpriteGiro = false;
    }
    
    //Function: resetPerso
    //Description: Fica tots els reset dl player
    public virtual void resetPerso() {
        // Per-zone reset. It leaves clicable, mort, mostrantSpriteGiro and rotacionesLogro
        // untouched, so the achievement count carries over between zones.
        UnityEngine.Debug.Log("resetPerso");
        TrampaKeyClicada = false;
        choques_cntr = 0;
        dinsZonaAccio = false;
        rotating = false;
        inmune = false;
        rotarBoolDret = false;
        rotarBoolEsq = false;
        rotandoFalso = false;
    }
    
    //Function: getRotarBool
    //Description: Retorna la key de confirmacioe per rotar
    public virtual bool getRotarBool() {
        // Returns whether a real spin has started in the current zone, not whether the tween is
        // still turning.
        return rotating;
    }
}
