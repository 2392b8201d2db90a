/*
 * Runs a five-round cutting sequence on a conveyor scene. Items slide along X by tween; the player
 * presses the button held in btnOff, a pipe lowers and attaches the current item to the "needle"
 * object, and the player then drags a cutter so its "blade" touches five lamina objects in order.
 * Update feeds mouse input to onTouchBegan, onTouchMoved and onTouchEnded, and these chain DOTween
 * OnComplete callbacks that flip the shared bool flags gating the next step. countProcess rises by
 * one per button press and picks which item's objects each step acts on. After the fifth round
 * btnNext appears, and pressing it loads Scene5.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene objects are looked up by name with GameObject.Find on each use, so the scene must hold
/// objects with exactly these names (line, wheel1 to wheel3, pipe, needle, blade, Patato1 to
/// Patato5, P1lamina1 to P5lamina5 and the sound sources); a missing one makes the call that uses
/// it throw a NullReferenceException.
/// </summary>
public class Scene4 : MonoBehaviour {

	/// <summary>
	/// Set on mouse-button press and cleared on release; while it is true, Update calls
	/// onTouchMoved every frame.
	/// </summary>
	private bool isMouseDown;
	public GameObject btnOff;
	public GameObject btnOn;
	public GameObject btnCutter;
	public GameObject cutter;
	public GameObject btnNext;
	/// <summary>
	/// Items moved along the belt; the sequences index up to listOfPatato[5], so at least six
	/// entries are needed. X positions used: -2.583 is the queued spot, -0.067 the spot the first
	/// Start tween stops at, and 2.97 and 5.63 lie farther along.
	/// </summary>
	public List<GameObject> listOfPatato = new List<GameObject>();
	/// <summary>
	/// Starts true, so presses on btnOff are ignored until Start's first tween finishes and clears
	/// it; set again on each press and cleared when the next item has arrived.
	/// </summary>
	private bool isOffBtnPressed = true;
	private bool btnCutterSelected = true;
	/// <summary>
	/// True while the player holds the cutter; onTouchMoved drags it only when this is true and
	/// cutterUsed is false. Both start true, so no drag can happen before the cutter button is
	/// pressed.
	/// </summary>
	private bool cutterSelected = true;
	/// <summary>
	/// Blocks grabbing and dragging the cutter; cleared when the cutter reaches its working spot,
	/// and set again as soon as all five laminae are done, which also keeps the finish block from
	/// running twice.
	/// </summary>
	private bool cutterUsed = true;
	/// <summary>
	/// X added to "line" per frame while isRailingMove is true, so travel depends on frame rate: at
	/// 60 fps that is 1.2 units a second.
	/// </summary>
	private float speed = 0.02f;
	/// <summary>
	/// Frame-driven motion switches read by Update; they are turned on before each belt move and
	/// off by stopRailing and stopWheel through delayed Invoke calls.
	/// </summary>
	private bool isRailingMove = true;
	private bool isTableWeheelMove = true;
	/// <summary>
	/// Progress of the current item's five laminae. Each flag is set by the OnComplete of that
	/// lamina's drop tween, and flag k gates the test for lamina k+1, so laminae must be cut in
	/// order; all five are cleared once the next item is in place.
	/// </summary>
	private bool p1Complete = false;
	private bool p2Complete = false;
	private bool p3Complete = false;
	private bool p4Complete = false;
	private bool p5Complete = false;
	/// <summary>
	/// Number of btnOff presses, that is the 1-based round; every branch keyed on it treats any
	/// value outside 1 to 4 as the fifth item.
	/// </summary>
	public int countProcess = 0;
	/// <summary>
	/// Cutter position captured when it is grabbed, restored by onTouchEnded if the drag ends
	/// before all laminae are cut.
	/// </summary>
	private Vector3 savedPosition;
	// Use this for initialization
	void Start () {
		// Forces a 3:2 camera aspect, so the view width in world units is always 1.5 times its
		// height and the hard-coded X positions frame the same way on any screen.
		Camera.main.aspect =1.5f;
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Bottom);
		for (int i = 0; i < listOfPatato.Count; i++) {
			GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Play ();
			// Brings the first item to x = -0.067 over 3 s. When it arrives, btnOff starts
			// animating and accepts presses, the wheels stop, and the belt sound ends.
			listOfPatato[0].transform.DOMoveX (-0.067f, 3).OnComplete (() => {
				btnOff.GetComponent<Animator>().enabled=true;
				this.isOffBtnPressed=false;
				this.isTableWeheelMove=false;
				GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Stop ();
			});
			// Starts 1 s later and takes 2 s, so the second item reaches the queue spot at the
			// same 3 s mark.
			listOfPatato[1].transform.DOMoveX (-2.583f, 2).SetDelay (1);
			// The line keeps moving for 2.5 s, half a second less than the item tweens.
			Invoke("stopRailing",2.5f);
		}
	}
	/// <summary>
	/// Called by name through Invoke, so the string passed there must match this method name.
	/// </summary>
	void stopRailing(){
		this.isRailingMove = false;
	}

	void stopWheel(){
		this.isTableWeheelMove = false;
	}
	// Update is called once per frame
	void Update () {
		
		// GetKey is true on every frame the key is held, so this block can run on several frames
		// before the load takes effect.
		if(Input.GetKey(KeyCode.Escape))
		{
			Destroy(GameObject.Find("bgSound"));
			Application.LoadLevel("MainScene");
		}
		if (isRailingMove) {
			GameObject.Find ("line").transform.position = new Vector3(GameObject.Find ("line").transform.position.x+speed ,
				GameObject.Find ("line").transform.position.y,GameObject.Find ("line").transform.position.z ); 	
		}
		if (isTableWeheelMove) {
			// Each wheel turns 3 degrees clockwise about Z per frame, which is 180 degrees a
			// second at 60 fps.
			GameObject.Find ("wheel1").transform.rotation = Quaternion.Euler (GameObject.Find ("wheel1").transform.rotation.eulerAngles.x,
			                                                                  GameObject.Find ("wheel1").transform.rotation.eulerAngles.y,GameObject.Find ("wheel1").transform.rotation.eulerAngles.z -3 ); 
			GameObject.Find ("wheel2").transform.rotation = Quaternion.Euler (GameObject.Find ("wheel2").transform.rotation.eulerAngles.x,
			                                                                  GameObject.Find ("wheel2").transform.rotation.eulerAngles.y,GameObject.Find ("wheel2").transform.rotation.eulerAngles.z -3 ); 
			GameObject.Find ("wheel3").transform.rotation = Quaternion.Euler (GameObject.Find ("wheel3").transform.rotation.eulerAngles.x,
			                                                                  GameObject.Find ("wheel3").transform.rotation.eulerAngles.y,GameObject.Find ("wheel3").transform.rotation.eulerAngles.z -3 ); 

		}
		// On the press frame onTouchBegan runs first, and because isMouseDown is now set,
		// onTouchMoved runs in the same frame; on the release frame onTouchMoved runs before
		// onTouchEnded.
		if (Input.GetMouseButtonDown(0)){
			isMouseDown = true;
			onTouchBegan();
		}
		if (isMouseDown == true) {
			onTouchMoved();}
		if (Input.GetMouseButtonUp (0)) {
			isMouseDown = false;
			onTouchEnded();}
	}
	/// <summary>
	/// Converts the pointer to world space and tests it against four sprites' bounds in turn. The
	/// tests are separate ifs, so one press can trigger more than one when sprites overlap. Returns
	/// true in every case, and Update ignores the result.
	/// </summary>
	bool onTouchBegan(){
		Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Zeroing Z lets Bounds.Contains, which also checks Z, match sprites placed at Z 0.
		touchPosition.z = 0;
		Bounds bound = btnOff.GetComponent<SpriteRenderer>().bounds;
		if (bound.Contains (touchPosition) && !isOffBtnPressed) {
			isOffBtnPressed=true;
			GameObject.Find ("clickSound").GetComponent<AudioSource> ().Play();
			btnOff.GetComponent<Animator>().enabled=false;
			btnOff.GetComponent<SpriteRenderer>().enabled=false;
			btnOn.GetComponent<SpriteRenderer>().enabled=true;
			// Goes 1, 2, 3 and onward. The callback reads it 2 s later and sees the same value,
			// because no further press is accepted in between.
			countProcess = countProcess + 1; 
			Debug.Log ("countProcess" + countProcess);
			GameObject.Find ("machine_2").GetComponent<AudioSource> ().Play ();
			// Pipe lowers to local Y -0.88 over 2 s, then the current item is parented to the
			// needle so that it follows it. After that the pipe rises to 0.1 over 2 s.
			GameObject.Find ("pipe").transform.DOLocalMoveY (-0.8800001f, 2).OnComplete (() => {
				GameObject.Find ("seed_droping-sound").GetComponent<AudioSource> ().Play ();
				// On the third press countProcess is 3, so "Patato3" is reparented; 5 or more all
				// pick "Patato5".
				if (countProcess == 1) {
					GameObject.Find ("Patato1").transform.parent = GameObject.Find ("needle").transform;
				} else if (countProcess == 2) {
					GameObject.Find ("Patato2").transform.parent = GameObject.Find ("needle").transform;
				} else if (countProcess == 3) {
					GameObject.Find ("Patato3").transform.parent = GameObject.Find ("needle").transform;
				} else if (countProcess == 4) {
					GameObject.Find ("Patato4").transform.parent = GameObject.Find ("needle").transform;
				} else {
					GameObject.Find ("Patato5").transform.parent = GameObject.Find ("needle").transform;
				}
				// Only after the full 4 s does the cutter button start animating, and its enabled
				// Animator is what arms it below.
				GameObject.Find ("pipe").transform.DOLocalMoveY (0.1f, 2).OnComplete (() => {
					GameObject.Find ("machine_2").GetComponent<AudioSource> ().Stop ();
					btnCutter.GetComponent<Animator>().enabled=true;
					this.btnCutterSelected = false;
				});
			});
		}
		bound = btnCutter.GetComponent<SpriteRenderer>().bounds;
		// Armed by the button's Animator being enabled; disabling it here makes the press one-shot
		// per round.
		if (bound.Contains (touchPosition) && btnCutter.GetComponent<Animator>().enabled) {
			this.btnCutterSelected = true;
			GameObject.Find ("clickSound").GetComponent<AudioSource> ().Play();
			btnCutter.GetComponent<Animator>().enabled=false;
			// Cutter slides to x = -2.75 over 1 s, and only then does clearing cutterUsed allow it
			// to be grabbed. Clearing cutterSelected means dragging starts with a fresh press on
			// the cutter itself.
			cutter.transform.DOMoveX (-2.75f, 1).OnComplete (() => {
				cutterSelected=false;
				cutterUsed=false;
			});
		}
		bound = cutter.GetComponent<SpriteRenderer>().bounds;
		// Grabbing works only while the current item is unfinished; the position is saved so that
		// an unfinished drag can be undone on release.
		if (bound.Contains (touchPosition) && !cutterUsed) {
			this.cutterSelected = true;
			GameObject.Find ("clickSound").GetComponent<AudioSource> ().Play ();
			savedPosition=cutter.transform.position;
		}
		// btnNext's renderer is enabled only when the fifth round's final belt move completes, so
		// that state doubles as the gate. The scene loads 1.5 s after the press.
		if (btnNext.GetComponent<SpriteRenderer>().bounds.Contains (touchPosition) && btnNext.GetComponent<SpriteRenderer>().enabled) {
			GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
			Invoke ("goToNextScene", 1.5f);
			GameObject.Find ("sparkleSound").GetComponent<AudioSource> ().Play ();
			
		}
		return true;
	}
	/// <summary>
	/// Single mode replaces all loaded scenes with Scene5.
	/// </summary>
	void goToNextScene(){
		SceneManager.LoadScene("Scene5",LoadSceneMode.Single);
	}

	/// <summary>
	/// Runs every frame while the button is held. While the cutter is held and unfinished, it
	/// follows the pointer, and the current item's laminae are tested against the blade sprite's
	/// bounds. A touched lamina drops to local Y -8.73 over 1 s, and its flag is set when the drop
	/// ends.
	/// </summary>
	void onTouchMoved(){
		Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		touchPosition.z = 0;
		if (this.cutterSelected && !this.cutterUsed) {
			cutter.transform.position = touchPosition;		
			// Branches differ only in object names: countProcess n selects PnlaminaK for stage K.
			if (countProcess == 1) {
				Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
				if (bound.Contains (GameObject.Find ("P1lamina1").transform.position)) {
					GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("P1lamina1").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
						p1Complete = true;
					});
				}
			} else if (countProcess == 2) {
					Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
					if (bound.Contains (GameObject.Find ("P2lamina1").transform.position)) {
						GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("P2lamina1").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
							p1Complete = true;
						});
					}
			} else if (countProcess == 3) {
					Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
					if (bound.Contains (GameObject.Find ("P3lamina1").transform.position)) {
						GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("P3lamina1").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
							p1Complete = true;
						});
					}
			}
				else if (countProcess == 4) {
					Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
					if (bound.Contains (GameObject.Find ("P4lamina1").transform.position)) {
						GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("P4lamina1").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
							p1Complete = true;
						});
					}
				}
				else {
						Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
						if (bound.Contains (GameObject.Find ("P5lamina1").transform.position)) {
							GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
							GameObject.Find ("P5lamina1").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
								p1Complete = true;
							});
						}
					}	
			// A lamina touched at time t cannot unlock the next before t + 1 s, when its drop
			// tween completes.
			if (p1Complete) {
				if (countProcess == 1) {
					Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
					if (bound.Contains (GameObject.Find ("P1lamina2").transform.position)) {
						GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("P1lamina2").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
							p2Complete = true;
						});
					}
				} else if (countProcess == 2) {
						Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
						if (bound.Contains (GameObject.Find ("P2lamina2").transform.position)) {
							GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
							GameObject.Find ("P2lamina2").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
								p2Complete = true;
							});
						}
				} else if (countProcess == 3) {
						Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
						if (bound.Contains (GameObject.Find ("P3lamina2").transform.position)) {
							GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
							GameObject.Find ("P3lamina2").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
								p2Complete = true;
							});
						}
				}
					else if (countProcess == 4) {
						Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
						if (bound.Contains (GameObject.Find ("P4lamina2").transform.position)) {
							GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
							GameObject.Find ("P4lamina2").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
								p2Complete = true;
							});
						}
					}
					else {
							Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
							if (bound.Contains (GameObject.Find ("P5lamina2").transform.position)) {
								GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
								GameObject.Find ("P5lamina2").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
									p2Complete = true;
								});
							}
						}	
			}	
		if (p2Complete) {
			if (countProcess == 1) {
				Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
				if (bound.Contains (GameObject.Find ("P1lamina3").transform.position)) {
					GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("P1lamina3").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
						p3Complete = true;
					});
				}
			} else if (countProcess == 2) {
					Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
					if (bound.Contains (GameObject.Find ("P2lamina3").transform.position)) {
						GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("P2lamina3").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
							p3Complete = true;
						});
					}
			} else if (countProcess == 3) {
					Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
					if (bound.Contains (GameObject.Find ("P3lamina3").transform.position)) {
						GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("P3lamina3").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
							p3Complete = true;
						});
					}
			}
				else if (countProcess == 4) {
					Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
					if (bound.Contains (GameObject.Find ("P4lamina3").transform.position)) {
						GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("P4lamina3").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
							p3Complete = true;
						});
					}
				}
				else {
						Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
						if (bound.Contains (GameObject.Find ("P5lamina3").transform.position)) {
							GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
							GameObject.Find ("P5lamina3").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
								p3Complete = true;
							});
						}
					}	
		}		
		if (p3Complete) {
			if (countProcess == 1) {
				Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
				if (bound.Contains (GameObject.Find ("P1lamina4").transform.position)) {
					GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("P1lamina4").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
						p4Complete = true;
					});
				}
			} else if (countProcess == 2) {
					Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
					if (bound.Contains (GameObject.Find ("P2lamina4").transform.position)) {
						GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("P2lamina4").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
							p4Complete = true;
						});
					}
			} else if (countProcess == 3) {
					Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
					if (bound.Contains (GameObject.Find ("P3lamina4").transform.position)) {
						GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("P3lamina4").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
							p4Complete = true;
						});
					}
			}
				else if (countProcess == 4) {
					Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
					if (bound.Contains (GameObject.Find ("P4lamina4").transform.position)) {
						GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("P4lamina4").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
							p4Complete = true;
						});
					}
				}
				else {
						Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
						if (bound.Contains (GameObject.Find ("P5lamina4").transform.position)) {
							GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
							GameObject.Find ("P5lamina4").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
								p4Complete = true;
							});
						}
					}
		}
		if (p4Complete) {
			if (countProcess == 1) {
				Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
				if (bound.Contains (GameObject.Find ("P1lamina5").transform.position)) {
					GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("P1lamina5").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
						p5Complete = true;
					});
				}
			} else if (countProcess == 2) {
					Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
					if (bound.Contains (GameObject.Find ("P2lamina5").transform.position)) {
						GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("P2lamina5").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
							p5Complete = true;
						});
					}
			} else if (countProcess == 3) {
					Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
					if (bound.Contains (GameObject.Find ("P3lamina5").transform.position)) {
						GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("P3lamina5").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
							p5Complete = true;
						});
					}
			}
				else if (countProcess == 4) {
					Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
					if (bound.Contains (GameObject.Find ("P4lamina5").transform.position)) {
						GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("P4lamina5").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
							p5Complete = true;
						});
					}
				}
				else {
						Bounds bound = GameObject.Find ("blade").GetComponent<SpriteRenderer> ().bounds;
						if (bound.Contains (GameObject.Find ("P5lamina5").transform.position)) {
							GameObject.Find ("peelingSound").GetComponent<AudioSource> ().Play ();
							GameObject.Find ("P5lamina5").transform.DOLocalMoveY (-8.73f, 1).OnComplete (() => {
								p5Complete = true;
							});
						}
					}
		}
		// Runs once per item: setting cutterUsed at once stops dragging and re-entry on later
		// frames. Sequence: cutter back to x = -5.56 (1 s), pipe down (2 s), item detached from
		// the needle, pipe up (2 s), then the belt runs.
		if (p1Complete && p2Complete && p3Complete && p4Complete && p5Complete && !cutterUsed) {
			cutterUsed = true;
			GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("sparkleSound").GetComponent<AudioSource> ().Play ();
			// For round n from 1 to 4, item n-1 moves to 2.97, and its arrival re-arms btnOff and
			// clears the five flags. Item n-2 moves on to 5.63, item n moves to -0.067, and item
			// n+1 moves to -2.583. For n = 2: [0] goes to 5.63, [1] to 2.97, [2] to -0.067 and [3]
			// to -2.583.
			if (countProcess == 1) {
				cutter.transform.DOMoveX (-5.560551f, 1).OnComplete (() => {
					GameObject.Find ("machine_2").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("pipe").transform.DOLocalMoveY (-0.8800001f, 2).OnComplete (() => {
						// Setting parent to null leaves the item at its current world position.
						GameObject.Find ("Patato1").transform.parent = null;
						GameObject.Find ("seed_droping-sound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("pipe").transform.DOLocalMoveY (0.1f, 2).OnComplete (() => {
							GameObject.Find ("machine_2").GetComponent<AudioSource> ().Stop ();
							// Restores the unpressed look of btnOff; it stays unclickable until
							// isOffBtnPressed is cleared in the arrival callback.
							btnOff.GetComponent<SpriteRenderer>().enabled=true;
							btnOn.GetComponent<SpriteRenderer>().enabled=false;
							// Belt visuals run for 1.5 s, while the item tweens take 2 s.
							isRailingMove=true;
							isTableWeheelMove=true;								
							Invoke("stopRailing",1.5f);
							Invoke("stopWheel",1.5f);
							GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Play ();
							// Only this tween's callback re-arms btnOff, so the next press waits
							// until the item has arrived.
							listOfPatato[0].transform.DOMoveX(2.97f,2).OnComplete(()=>{
								btnOff.GetComponent<Animator>().enabled=true;
								GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Stop ();
								this.isOffBtnPressed=false;
								this.p1Complete=false;
								this.p2Complete=false;
								this.p3Complete=false;
								this.p4Complete=false;
								this.p5Complete=false;
							});
							listOfPatato[1].transform.DOMoveX(-0.067f,2);
							listOfPatato[2].transform.DOMoveX(-2.583f,2);
						});
					});
				});
			} 
			else if (countProcess == 2) {
				cutter.transform.DOMoveX (-5.560551f, 1).OnComplete (() => {
					GameObject.Find ("machine_2").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("pipe").transform.DOLocalMoveY (-0.8800001f, 2).OnComplete (() => {
						GameObject.Find ("seed_droping-sound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("Patato2").transform.parent = null;
						GameObject.Find ("pipe").transform.DOLocalMoveY (0.1f, 2).OnComplete (() => {
							GameObject.Find ("machine_2").GetComponent<AudioSource> ().Stop ();
							btnOff.GetComponent<SpriteRenderer>().enabled=true;
							btnOn.GetComponent<SpriteRenderer>().enabled=false;
							isRailingMove=true;
							isTableWeheelMove=true;								
							Invoke("stopRailing",1.5f);
							Invoke("stopWheel",1.5f);
							GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Play ();

							listOfPatato[0].transform.DOMoveX(5.63f,2);
							listOfPatato[1].transform.DOMoveX(2.97f,2).OnComplete(()=>{
								GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Stop ();
								btnOff.GetComponent<Animator>().enabled=true;
								this.isOffBtnPressed=false;
								this.p1Complete=false;
								this.p2Complete=false;
								this.p3Complete=false;
								this.p4Complete=false;
								this.p5Complete=false;
							});
							listOfPatato[2].transform.DOMoveX(-0.067f,2);
							listOfPatato[3].transform.DOMoveX(-2.583f,2);
						});
					});
				});
			} 
			else if (countProcess == 3) {
				cutter.transform.DOMoveX (-5.560551f, 1).OnComplete (() => {
					GameObject.Find ("machine_2").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("pipe").transform.DOLocalMoveY (-0.8800001f, 2).OnComplete (() => {
						GameObject.Find ("seed_droping-sound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("Patato3").transform.parent = null;
						GameObject.Find ("pipe").transform.DOLocalMoveY (0.1f, 2).OnComplete (() => {
							GameObject.Find ("machine_2").GetComponent<AudioSource> ().Stop ();
							btnOff.GetComponent<SpriteRenderer>().enabled=true;
							btnOn.GetComponent<SpriteRenderer>().enabled=false;
							isRailingMove=true;
							isTableWeheelMove=true;								
							Invoke("stopRailing",1.5f);
							Invoke("stopWheel",1.5f);
							GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Play ();

							listOfPatato[1].transform.DOMoveX(5.63f,2);
							listOfPatato[2].transform.DOMoveX(2.97f,2).OnComplete(()=>{
								GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Stop ();
								btnOff.GetComponent<Animator>().enabled=true;
								this.isOffBtnPressed=false;
								this.p1Complete=false;
								this.p2Complete=false;
								this.p3Complete=false;
								this.p4Complete=false;
								this.p5Complete=false;
							});
							listOfPatato[3].transform.DOMoveX(-0.067f,2);
							listOfPatato[4].transform.DOMoveX(-2.583f,2);
						});
					});
				});
			} 
			else if (countProcess == 4) {
				cutter.transform.DOMoveX (-5.560551f, 1).OnComplete (() => {
					GameObject.Find ("machine_2").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("pipe").transform.DOLocalMoveY (-0.8800001f, 2).OnComplete (() => {
						GameObject.Find ("seed_droping-sound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("Patato4").transform.parent = null;
						GameObject.Find ("pipe").transform.DOLocalMoveY (0.1f, 2).OnComplete (() => {
							GameObject.Find ("machine_2").GetComponent<AudioSource> ().Stop ();
							btnOff.GetComponent<SpriteRenderer>().enabled=true;
							btnOn.GetComponent<SpriteRenderer>().enabled=false;
							// In the fourth round the line is first put back at a fixed local
							// position before it moves again.
							GameObject.Find("line").transform.localPosition=new Vector3(-0.1620879f,1.04f,0f);
							isRailingMove=true;
							isTableWeheelMove=true;								
							Invoke("stopRailing",1.5f);
							Invoke("stopWheel",1.5f);
							GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Play ();
							listOfPatato[2].transform.DOMoveX(5.63f,2);
							listOfPatato[3].transform.DOMoveX(2.97f,2).OnComplete(()=>{
								GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Stop ();
								btnOff.GetComponent<Animator>().enabled=true;
								this.isOffBtnPressed=false;
								this.p1Complete=false;
								this.p2Complete=false;
								this.p3Complete=false;
								this.p4Complete=false;
								this.p5Complete=false;
							});
							listOfPatato[4].transform.DOMoveX(-0.067f,2);
							listOfPatato[5].transform.DOMoveX(-2.583f,2);
						});
					});
				});
			} 
			else {
				// The fifth round moves items [3], [4] and [5] to x = 5.63 and does not re-arm
				// btnOff. When item [4] arrives, the flags are cleared and btnNext is shown.
				cutter.transform.DOMoveX (-5.560551f, 1).OnComplete (() => {
					GameObject.Find ("machine_2").GetComponent<AudioSource> ().Play ();
					GameObject.Find ("pipe").transform.DOLocalMoveY (-0.8800001f, 2).OnComplete (() => {
						GameObject.Find ("seed_droping-sound").GetComponent<AudioSource> ().Play ();
						GameObject.Find ("Patato5").transform.parent = null;
						GameObject.Find ("pipe").transform.DOLocalMoveY (0.1f, 2).OnComplete (() => {
							GameObject.Find ("machine_2").GetComponent<AudioSource> ().Stop ();
							btnOff.GetComponent<SpriteRenderer>().enabled=true;
							btnOn.GetComponent<SpriteRenderer>().enabled=false;
							isRailingMove=true;
							isTableWeheelMove=true;								
							Invoke("stopRailing",1.5f);
							Invoke("stopWheel",1.5f);
							GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Play ();
							listOfPatato[3].transform.DOMoveX(5.63f,2);
							listOfPatato[4].transform.DOMoveX(5.63f,2).OnComplete(()=>{
								GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Stop ();
								this.p1Complete=false;
								this.p2Complete=false;
								this.p3Complete=false;
								this.p4Complete=false;
								this.p5Complete=false;
								btnNext.GetComponent<SpriteRenderer>().enabled=true;
							});
							// Takes 3 s, one second longer than the others, so this item may still
							// be moving when btnNext appears.
							listOfPatato[5].transform.DOMoveX(5.63f,3);
						});
					});
				});
			}
		}
	}
}
	
	/// <summary>
	/// On release, a held but unfinished cutter is let go and snaps back to where it was grabbed;
	/// once cutterUsed is set, the finish tween controls the cutter's position instead.
	/// </summary>
	void onTouchEnded(){
		Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		touchPosition.z = 0;
		if (this.cutterSelected && !this.cutterUsed) {
			this.cutterSelected = false;
			cutter.transform.position = savedPosition;
		}
	}
}
