/*
 * Drives a three-round packaging sequence. In each round a packet rides in on the conveyor, the
 * player taps the chips, packing and tagging buttons in turn, and then drags the packet onto a
 * shelf slot. Update turns mouse input into onTouchBegan, onTouchMoved and onTouchEnded calls, and
 * those handlers share one set of boolean gates plus countProcess, which says whether packet1,
 * packet2 or packet3 is being worked on. Each step unlocks the next only from a DOTween OnComplete
 * callback, so a button becomes tappable once the previous animation has finished. Placing packet1
 * or packet2 sends the next packet in and unlocks the chips button again; placing packet3 reveals
 * btnNext, which leads to LastScene.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Scene8 : MonoBehaviour {

	/// <summary>
	/// Set on mouse-down and cleared on mouse-up; while it is true, onTouchMoved runs every frame
	/// so a picked packet follows the pointer.
	/// </summary>
	private bool isMouseDown;
	/// <summary>
	/// The three packets handled in order; each is moved by tweens through the stations and, once
	/// tagged, dragged by the player.
	/// </summary>
	public GameObject packet1;
	public GameObject packet2;
	public GameObject packet3;

	/// <summary>
	/// Each button has an Off object, the one whose sprite bounds are hit-tested and whose Animator
	/// is enabled while it is unlocked, and an On object whose sprite is shown while its machine is
	/// working.
	/// </summary>
	public GameObject chipsBtnOff;
	public GameObject chipsBtnOn;
	public GameObject packingBtnOff;
	public GameObject packingBtnOn;
	public GameObject tagingBtnOff;
	public GameObject tagingBtnOn;
	/// <summary>
	/// Hidden until packet3 is placed; its SpriteRenderer being enabled is what lets a tap on it
	/// start the scene change.
	/// </summary>
	public GameObject btnNext;
	/// <summary>
	/// Incremented once per chips tap, so the values 1, 2 and 3 select packet1, packet2 and packet3
	/// and their matching scene objects in every later branch. The chips button unlocks only in
	/// Start and after packet1 and packet2 are placed, so it reaches 3 at most.
	/// </summary>
	int countProcess;
	/// <summary>
	/// Where the dragged packet was when it was picked up; onTouchEnded restores it if the packet
	/// is released before reaching its slot.
	/// </summary>
	private Vector3 savedPosition;

	/// <summary>
	/// A true value means the button is locked; a completion callback sets it to false to allow one
	/// tap, and that tap sets it back to true.
	/// </summary>
	private bool isChipsBtnOff = true;
	private bool isPackingBtnOff = true;
	private bool istaggingBtnOff = true;
	/// <summary>
	/// All six start true, so no packet can be dragged at first; the tagging completion sets the
	/// current packet's pair to false. Picked is true while the packet is held, and Placed becomes
	/// true for good once it reaches its slot.
	/// </summary>
	private bool isPacket1Picked = true;
	private bool isPacket1Placed = true;
	private bool isPacket2Picked = true;
	private bool isPacket2Placed = true;
	private bool isPacket3Picked = true;
	private bool isPacket3Placed = true;

	/// <summary>
	/// Sets up the first round: packet1 slides to x = -3.86 over 2 seconds with the belt sound
	/// playing, and its arrival unlocks the chips button and stops the sound.
	/// </summary>
	void Start () {
		// Forces a 3:2 aspect ratio on the main camera whatever the screen shape.
		Camera.main.aspect =1.5f;
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.top);
		GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Play ();
		packet1.transform.DOMoveX (-3.86f,2f).OnComplete(()=>{
			chipsBtnOff.GetComponent<Animator>().enabled=true;
			isChipsBtnOff=false;
			GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Stop ();
		});
		// Halts the moving belt lines after 1.7 seconds, 0.3 seconds before the 2-second packet
		// tween ends.
		Invoke ("stopMoving",1.7f);

	}

	/// <summary>
	/// Disables the cloudMove component on the fifteen belt line objects, line through line15; the
	/// placement code in onTouchMoved re-enables the same fifteen and schedules this method again.
	/// </summary>
	void stopMoving(){
		GameObject.Find ("line").GetComponent<cloudMove> ().enabled = false;
		GameObject.Find ("line2").GetComponent<cloudMove> ().enabled = false;
		GameObject.Find ("line3").GetComponent<cloudMove> ().enabled = false;
		GameObject.Find ("line4").GetComponent<cloudMove> ().enabled = false;
		GameObject.Find ("line5").GetComponent<cloudMove> ().enabled = false;
		GameObject.Find ("line6").GetComponent<cloudMove> ().enabled = false;
		GameObject.Find ("line7").GetComponent<cloudMove> ().enabled = false;
		GameObject.Find ("line8").GetComponent<cloudMove> ().enabled = false;
		GameObject.Find ("line9").GetComponent<cloudMove> ().enabled = false;
		GameObject.Find ("line10").GetComponent<cloudMove> ().enabled = false;
		GameObject.Find ("line11").GetComponent<cloudMove> ().enabled = false;
		GameObject.Find ("line12").GetComponent<cloudMove> ().enabled = false;
		GameObject.Find ("line13").GetComponent<cloudMove> ().enabled = false;
		GameObject.Find ("line14").GetComponent<cloudMove> ().enabled = false;
		GameObject.Find ("line15").GetComponent<cloudMove> ().enabled = false;
	}
	/// <summary>
	/// Polls input each frame and turns mouse button 0 into begin, move and end events.
	/// </summary>
	void Update () {

		if (Input.GetKey (KeyCode.Escape)) {
			Destroy (GameObject.Find ("bgSound"));
			Application.LoadLevel ("MainScene");
		}


		if (Input.GetMouseButtonDown(0)){//checking touch began
			isMouseDown = true;
			onTouchBegan();
		}

		// Checked before the release test below, so onTouchMoved also runs on the press frame
		// right after onTouchBegan, and on the release frame just before onTouchEnded.
		if (isMouseDown){  //checking touch moved
			onTouchMoved();
		}

		if (Input.GetMouseButtonUp(0)){ //checking touch ended
			isMouseDown = false;
			onTouchEnded();
		}
	}

	/// <summary>
	/// Hit-tests the pointer against each tappable object in turn and starts the step that object
	/// unlocks; more than one block can fire on one press if their bounds overlap and their gates
	/// are open. The result is always true, and Update ignores it.
	/// </summary>
	bool onTouchBegan(){
		Vector3 mousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		// Bounds.Contains compares all three axes, so z is flattened to 0 before the 2D hit tests
		// below.
		mousePos.z = 0;

		Bounds chipsBtnOffBound = chipsBtnOff.GetComponent<SpriteRenderer> ().bounds;
		// The Animator check adds a second lock: the tap below disables the Animator at once, and
		// only a conveyor arrival enables it again.
		if (chipsBtnOffBound.Contains (mousePos) && isChipsBtnOff == false && chipsBtnOff.GetComponent<Animator> ().enabled == true) {
			isChipsBtnOff = true;
			GameObject.Find ("chips-falling-sound").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();
			// The first tap makes this 1, which picks the chips1 branch and packet1; the later
			// taps pick chip2 and chip3.
			countProcess++;
			Debug.Log ("countProcess"+countProcess);
			// Scales the eight falling pieces p1 to p8 to full size and drops them to y = -1.67
			// over 1.5 seconds, with start delays rising from 0 to 1.6 seconds so they fall one
			// after another.
			GameObject.Find ("p1").transform.DOScale (1f, 0.3f);
			GameObject.Find ("p1").transform.DOLocalMoveY (-1.67f, 1.5f);
			GameObject.Find ("p2").transform.DOScale (1f, 0.3f).SetDelay (0.3f);
			GameObject.Find ("p2").transform.DOMoveY (-1.67f, 1.5f).SetDelay (0.3f);
			GameObject.Find ("p3").transform.DOScale (1f, 0.3f).SetDelay (0.6f);
			GameObject.Find ("p3").transform.DOMoveY (-1.67f, 1.5f).SetDelay (0.6f);
			GameObject.Find ("p4").transform.DOScale (1f, 0.3f).SetDelay (0.8f);
			GameObject.Find ("p4").transform.DOMoveY (-1.67f, 1.5f).SetDelay (0.8f);
			GameObject.Find ("p5").transform.DOScale (1f, 0.3f).SetDelay (1f);
			GameObject.Find ("p5").transform.DOMoveY (-1.67f, 1.5f).SetDelay (1f);
			GameObject.Find ("p6").transform.DOScale (1f, 0.3f).SetDelay (1.2f);
			GameObject.Find ("p6").transform.DOMoveY (-1.67f, 1.5f).SetDelay (1.2f);
			GameObject.Find ("p7").transform.DOScale (1f, 0.3f).SetDelay (1.4f);
			GameObject.Find ("p7").transform.DOMoveY (-1.67f, 1.5f).SetDelay (1.4f);
			GameObject.Find ("p8").transform.DOScale (1f, 0.3f).SetDelay (1.6f);
			GameObject.Find ("p8").transform.DOMoveY (-1.67f, 1.5f).SetDelay (1.6f);
			if(countProcess==1){
				// After the 3-second move, the callback restores the button sprites, returns p1 to
				// p8 to their start points and shrinks them to 0 so the next chips tap can reuse
				// them, then sends packet1 on to the packing station.
				GameObject.Find ("chips1").transform.DOLocalMoveY(1.336142f,3f).OnComplete(()=>{
					chipsBtnOff.GetComponent<SpriteRenderer>().enabled=true;
					chipsBtnOn.GetComponent<SpriteRenderer>().enabled=false;
					GameObject.Find("p1").transform.position=new Vector3(-3.906433f,0.02706932f,0);
					GameObject.Find("p2").transform.position=new Vector3(-3.893126f,0.05368384f,0);
					GameObject.Find("p3").transform.position=new Vector3(-3.946354f,0.0004547983f,0);
					GameObject.Find("p4").transform.position=new Vector3(-3.91974f,0.0403765f,0);
					GameObject.Find("p5").transform.position=new Vector3(-3.91974f,0.0403765f,0);
					GameObject.Find("p6").transform.position=new Vector3(-3.946354f,0.0004547983f,0);
					GameObject.Find("p7").transform.position=new Vector3(-3.893126f,0.05368384f,0);
					GameObject.Find("p8").transform.position=new Vector3(-3.906433f,0.02706932f,0);
					GameObject.Find("p1").transform.DOScale (0f, 0.1f);
					GameObject.Find("p2").transform.DOScale (0f, 0.1f);
					GameObject.Find("p3").transform.DOScale (0f, 0.1f);
					GameObject.Find("p4").transform.DOScale (0f, 0.1f);
					GameObject.Find("p5").transform.DOScale (0f, 0.1f);
					GameObject.Find("p6").transform.DOScale (0f, 0.1f);
					GameObject.Find("p7").transform.DOScale (0f, 0.1f);
					GameObject.Find("p8").transform.DOScale (0f, 0.1f);
					GameObject.Find ("Gud").GetComponent<ParticleSystem>().Play();
					GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
					// Packet1 moves from -3.86 to -2.03, the packing station, and only its arrival
					// unlocks the packing button.
					packet1.transform.DOMoveX (-2.03f,2f).OnComplete(()=>{
						packingBtnOff.GetComponent<Animator>().enabled=true;
						isPackingBtnOff=false;
					});
				});
			}else if(countProcess==2){
				// Same sequence as the first round, with chip2 and packet2.
				GameObject.Find ("chip2").transform.DOLocalMoveY(1.336142f,3f).OnComplete(()=>{
					chipsBtnOff.GetComponent<SpriteRenderer>().enabled=true;
					chipsBtnOn.GetComponent<SpriteRenderer>().enabled=false;
					GameObject.Find("p1").transform.position=new Vector3(-3.906433f,0.02706932f,0);
					GameObject.Find("p2").transform.position=new Vector3(-3.893126f,0.05368384f,0);
					GameObject.Find("p3").transform.position=new Vector3(-3.946354f,0.0004547983f,0);
					GameObject.Find("p4").transform.position=new Vector3(-3.91974f,0.0403765f,0);
					GameObject.Find("p5").transform.position=new Vector3(-3.91974f,0.0403765f,0);
					GameObject.Find("p6").transform.position=new Vector3(-3.946354f,0.0004547983f,0);
					GameObject.Find("p7").transform.position=new Vector3(-3.893126f,0.05368384f,0);
					GameObject.Find("p8").transform.position=new Vector3(-3.906433f,0.02706932f,0);
					GameObject.Find("p1").transform.DOScale (0f, 0.1f);
					GameObject.Find("p2").transform.DOScale (0f, 0.1f);
					GameObject.Find("p3").transform.DOScale (0f, 0.1f);
					GameObject.Find("p4").transform.DOScale (0f, 0.1f);
					GameObject.Find("p5").transform.DOScale (0f, 0.1f);
					GameObject.Find("p6").transform.DOScale (0f, 0.1f);
					GameObject.Find("p7").transform.DOScale (0f, 0.1f);
					GameObject.Find("p8").transform.DOScale (0f, 0.1f);
					GameObject.Find ("Gud").GetComponent<ParticleSystem>().Play();
					GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
					packet2.transform.DOMoveX(-2.03f,2f).OnComplete(()=>{
						packingBtnOff.GetComponent<Animator>().enabled=true;
						isPackingBtnOff=false;
					});
				});
			}else{
				// Reached when countProcess is 3, using chip3 and packet3.
				GameObject.Find ("chip3").transform.DOLocalMoveY(1.336142f,3f).OnComplete(()=>{
					chipsBtnOff.GetComponent<SpriteRenderer>().enabled=true;
					chipsBtnOn.GetComponent<SpriteRenderer>().enabled=false;
					GameObject.Find("p1").transform.position=new Vector3(-3.906433f,0.02706932f,0);
					GameObject.Find("p2").transform.position=new Vector3(-3.893126f,0.05368384f,0);
					GameObject.Find("p3").transform.position=new Vector3(-3.946354f,0.0004547983f,0);
					GameObject.Find("p4").transform.position=new Vector3(-3.91974f,0.0403765f,0);
					GameObject.Find("p5").transform.position=new Vector3(-3.91974f,0.0403765f,0);
					GameObject.Find("p6").transform.position=new Vector3(-3.946354f,0.0004547983f,0);
					GameObject.Find("p7").transform.position=new Vector3(-3.893126f,0.05368384f,0);
					GameObject.Find("p8").transform.position=new Vector3(-3.906433f,0.02706932f,0);
					GameObject.Find("p1").transform.DOScale (0f, 0.1f);
					GameObject.Find("p2").transform.DOScale (0f, 0.1f);
					GameObject.Find("p3").transform.DOScale (0f, 0.1f);
					GameObject.Find("p4").transform.DOScale (0f, 0.1f);
					GameObject.Find("p5").transform.DOScale (0f, 0.1f);
					GameObject.Find("p6").transform.DOScale (0f, 0.1f);
					GameObject.Find("p7").transform.DOScale (0f, 0.1f);
					GameObject.Find("p8").transform.DOScale (0f, 0.1f);
					GameObject.Find ("Gud").GetComponent<ParticleSystem>().Play();
					GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
					packet3.transform.DOMoveX(-2.03f,2f).OnComplete(()=>{
						packingBtnOff.GetComponent<Animator>().enabled=true;
						isPackingBtnOff=false;
					});
				});
			}
			// Runs right after the tap, before any callback: turning off the Animator stops the
			// tap test above from passing again, and the On sprite stays visible until the chips
			// tween finishes.
			chipsBtnOff.GetComponent<Animator>().enabled = false;
			chipsBtnOff.GetComponent<SpriteRenderer>().enabled = false;
			chipsBtnOn.GetComponent<SpriteRenderer> ().enabled = true;

		}

		Bounds packingBtnOffBound = packingBtnOff.GetComponent<SpriteRenderer> ().bounds;
		// Packing is tappable only after the current packet has reached x = -2.03.
		if (packingBtnOffBound.Contains (mousePos) && isPackingBtnOff == false && packingBtnOff.GetComponent<Animator> ().enabled == true) {
			isPackingBtnOff = true;
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();
			packingBtnOff.GetComponent<Animator> ().enabled = false;
			packingBtnOff.GetComponent<SpriteRenderer> ().enabled = false;
			packingBtnOn.GetComponent<SpriteRenderer> ().enabled = true;
			// Lowers the packing machine over 3 seconds; everything after it, including sealing
			// the packet, waits until it reaches the bottom.
			GameObject.Find ("packing-machine").transform.DOLocalMoveY (-1.33f, 3f).OnComplete (()=>{
				GameObject.Find ("machine packing sound").GetComponent<AudioSource> ().Play ();
				// Each round plays its own particle object, Gud, Gud (1) or Gud (2), chosen by
				// countProcess.
				if(countProcess==1){
					GameObject.Find ("Gud").GetComponent<ParticleSystem>().Play();
					GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
				}else if(countProcess==2){
					GameObject.Find ("Gud (1)").GetComponent<ParticleSystem>().Play();
					GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
				}else{
					GameObject.Find ("Gud (2)").GetComponent<ParticleSystem>().Play();
					GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
				}
				// Raising the machine back and restoring the button sprites runs alongside the
				// packet change below, not before it.
				GameObject.Find ("packing-machine").transform.DOLocalMoveY (-0.4357178f, 2f).OnComplete (()=>{
					packingBtnOn.GetComponent<SpriteRenderer>().enabled = false;
					packingBtnOff.GetComponent<SpriteRenderer>().enabled = true;


				});
				// Swaps the open-packet sprites for the sealed one, then after a 1-second pause
				// slides the packet to x = -0.04, the tagging station, whose arrival unlocks
				// tagging.
				if(countProcess==1){
					GameObject.Find ("front1").GetComponent<SpriteRenderer>().enabled=false;
					GameObject.Find ("packett1").GetComponent<SpriteRenderer>().enabled=false;
					GameObject.Find ("sealed-packet1").GetComponent<SpriteRenderer>().enabled=true;
					packet1.transform.DOMoveX (-0.04f,2f).SetDelay (1f).OnComplete(()=>{
						tagingBtnOff.GetComponent<Animator>().enabled=true;
						istaggingBtnOff=false;
					});
				}else if(countProcess==2){
					GameObject.Find ("front2").GetComponent<SpriteRenderer>().enabled=false;
					GameObject.Find ("packett2").GetComponent<SpriteRenderer>().enabled=false;
					GameObject.Find ("sealed-packet2").GetComponent<SpriteRenderer>().enabled=true;
					packet2.transform.DOMoveX (-0.04f,2f).SetDelay (1f).OnComplete(()=>{
						tagingBtnOff.GetComponent<Animator>().enabled=true;
						istaggingBtnOff=false;
					});
				}else{
					GameObject.Find ("front3").GetComponent<SpriteRenderer>().enabled=false;
					GameObject.Find ("packett3").GetComponent<SpriteRenderer>().enabled=false;
					GameObject.Find ("sealed-packet3").GetComponent<SpriteRenderer>().enabled=true;
					packet3.transform.DOMoveX (-0.04f,2f).SetDelay (1f).OnComplete(()=>{
						tagingBtnOff.GetComponent<Animator>().enabled=true;
						istaggingBtnOff=false;
					});
				}

			});
		}


		Bounds tagingBtnOffBound = tagingBtnOff.GetComponent<SpriteRenderer> ().bounds;
		// Besides its own gate, this requires the packing button to be locked, which holds while
		// the current packet is at the tagging station.
		if (tagingBtnOffBound.Contains (mousePos) && istaggingBtnOff == false && isPackingBtnOff==true && tagingBtnOff.GetComponent<Animator> ().enabled == true) {
			istaggingBtnOff = true;
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();
			tagingBtnOff.GetComponent<Animator> ().enabled = false;
			tagingBtnOff.GetComponent<SpriteRenderer> ().enabled = false;
			tagingBtnOn.GetComponent<SpriteRenderer> ().enabled = true;
			// Grows the current packet's label parts in Y with delays from 1 to 3 seconds, so the
			// logo appears first and the layer and text last, while the logo machine comes down.
			if(countProcess==1){
				GameObject.Find ("logo1").transform.DOScaleY(1f,2f).SetDelay (1f);
				GameObject.Find ("potato1").transform.DOScaleY(1f,2f).SetDelay (1.5f);
				GameObject.Find ("chip1").transform.DOScaleY(1f,2f).SetDelay (2f);
				GameObject.Find ("c21").transform.DOScaleY(1f,2f).SetDelay (2.5f);
				GameObject.Find ("layer1").transform.DOScaleY(1f,2f).SetDelay (3f);
				GameObject.Find ("tex1").transform.DOScaleY(1f,2f).SetDelay (3f);
			}else if(countProcess==2){
				GameObject.Find ("logo2").transform.DOScaleY(1f,2f).SetDelay (1f);
				GameObject.Find ("potato2").transform.DOScaleY(1f,2f).SetDelay (1.5f);
				GameObject.Find ("chip22").transform.DOScaleY(1f,2f).SetDelay (2f);
				GameObject.Find ("c22").transform.DOScaleY(1f,2f).SetDelay (2.5f);
				GameObject.Find ("layer2").transform.DOScaleY(1f,2f).SetDelay (3f);
				GameObject.Find ("tex2").transform.DOScaleY(1f,2f).SetDelay (3f);
			}else{
				GameObject.Find ("logo3").transform.DOScaleY(1f,2f).SetDelay (1f);
				GameObject.Find ("potato3").transform.DOScaleY(1f,2f).SetDelay (1.5f);
				GameObject.Find ("chip33").transform.DOScaleY(1f,2f).SetDelay (2f);
				GameObject.Find ("c23").transform.DOScaleY(1f,2f).SetDelay (2.5f);
				GameObject.Find ("layer3").transform.DOScaleY(1f,2f).SetDelay (3f);
				GameObject.Find ("tex3").transform.DOScaleY(1f,2f).SetDelay (3f);
			}
			GameObject.Find ("stamp machine_sound").GetComponent<AudioSource> ().Play ();
			// The stamp moves down over 5 seconds, then back up over 5 seconds after a 1-second
			// pause; only the second tween's completion opens the drag step, about 11 seconds
			// after the tap.
			GameObject.Find ("logo-machine").transform.DOLocalMoveY(-1.98f,5f).OnComplete(()=>{
				if(countProcess==1){
					GameObject.Find ("Gud").GetComponent<ParticleSystem>().Play();
					GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
				}else if(countProcess==2){
					GameObject.Find ("Gud (1)").GetComponent<ParticleSystem>().Play();
					GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
				}else{
					GameObject.Find ("Gud (2)").GetComponent<ParticleSystem>().Play();
					GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
				}
				GameObject.Find ("logo-machine").transform.DOLocalMoveY(0.49f,5f).SetDelay (1f).OnComplete(()=>{
					GameObject.Find ("stamp machine_sound").GetComponent<AudioSource> ().Stop ();
					tagingBtnOff.GetComponent<SpriteRenderer> ().enabled = true;
					tagingBtnOn.GetComponent<SpriteRenderer> ().enabled = false;
					GameObject.Find ("indication-hand").GetComponent<SpriteRenderer> ().enabled = true;
					// The hint hand starts at (0.92, -1.16) and, through SetLoops(-1), repeats its
					// 2-second move towards the current packet's shelf slot until it is paused;
					// each later packet has a higher target.
					GameObject.Find ("indication-hand").transform.position = new Vector3 (0.92f, -1.16f, 0);
					if (countProcess == 1) {
						GameObject.Find ("indication-hand").transform.DOMove (new Vector3 (4.75f, 0.34f,0),2f).SetLoops(-1);
						// Clearing both flags is the only way a packet becomes draggable: the
						// pick-up test below needs Placed to be false, and the drag code needs
						// Picked to be true.
						isPacket1Picked = false;
						isPacket1Placed = false;
					} else if (countProcess == 2) {
						GameObject.Find ("indication-hand").transform.DOMove (new Vector3 (4.48f, 1.66f,0),2f).SetLoops(-1);
						isPacket2Picked = false;
						isPacket2Placed = false;
					} else{
						GameObject.Find ("indication-hand").transform.DOMove (new Vector3 (4.33f, 2.50f,0),2f).SetLoops(-1);
						isPacket3Picked = false;
						isPacket3Placed = false;
					} 
				});
			});
		}



		Bounds packet1Bound = packet1.GetComponent<SpriteRenderer> ().bounds;
		// Packet1 can be picked once tagging is locked again, it has not been placed and the hint
		// hand is showing; the hand is visible only after tagging ends and is hidden while a
		// packet is held.
		if (packet1Bound.Contains (mousePos)&& istaggingBtnOff==true && isPacket1Placed==false && GameObject.Find ("indication-hand").GetComponent<SpriteRenderer> ().enabled == true) {
			isPacket1Picked = true;
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();
			// Pauses rather than kills the hint tween, so onTouchEnded can restart it if the
			// packet is dropped short of its slot.
			GameObject.Find ("indication-hand").transform.DOPause ();
			GameObject.Find ("indication-hand").GetComponent<SpriteRenderer> ().enabled = false;
			savedPosition = packet1.transform.localPosition;
		}

		Bounds packet2Bound = packet2.GetComponent<SpriteRenderer> ().bounds;
		// Packet2 needs packet1 placed first, and packet3 below needs packet2 placed, so the shelf
		// fills in order.
		if (packet2Bound.Contains (mousePos)&& isPacket1Placed==true && isPacket2Placed==false && GameObject.Find ("indication-hand").GetComponent<SpriteRenderer> ().enabled == true) {
			isPacket2Picked = true;
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("indication-hand").transform.DOPause ();
			GameObject.Find ("indication-hand").GetComponent<SpriteRenderer> ().enabled = false;
			savedPosition = packet2.transform.localPosition;
		}

		Bounds packet3Bound = packet3.GetComponent<SpriteRenderer> ().bounds;
		if (packet3Bound.Contains (mousePos)&& isPacket2Placed==true && isPacket3Placed==false && GameObject.Find ("indication-hand").GetComponent<SpriteRenderer> ().enabled == true) {
			isPacket3Picked = true;
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("indication-hand").transform.DOPause ();
			GameObject.Find ("indication-hand").GetComponent<SpriteRenderer> ().enabled = false;
			savedPosition = packet3.transform.localPosition;
		}

		// btnNext is shown only once packet3 has been placed; the scene loads 1.5 seconds after
		// the tap, through Invoke.
		if (btnNext.GetComponent<SpriteRenderer> ().bounds.Contains (mousePos)
			&& btnNext.GetComponent<SpriteRenderer> ().enabled == true) {
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();
			Invoke ("goToNextScene",1.5f);
			GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
		}
		return true;

	}
	/// <summary>
	/// Loads LastScene in Single mode, replacing every scene currently loaded.
	/// </summary>
	void goToNextScene(){
		SceneManager.LoadScene("LastScene", LoadSceneMode.Single);
	}
	/// <summary>
	/// Runs every frame the button is held. The packet that is picked but not placed follows the
	/// pointer, and on the frame its bounds cover its slot marker it is locked in place.
	/// </summary>
	void onTouchMoved(){
		Vector3 mousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		mousePos.z = 0;

		if (isPacket1Picked == true && isPacket1Placed == false) {
			packet1.transform.position = mousePos;
			Bounds packetTouchBound1 = packet1.GetComponent<SpriteRenderer> ().bounds;
			// The slot is found from the position of the object named packet7; the test checks the
			// packet's bounds at the pointer, not the pointer itself.
			if (packetTouchBound1.Contains (GameObject.Find ("packet7").transform.position)) {
				isPacket1Placed = true;
				GameObject.Find ("Gud").GetComponent<ParticleSystem>().Play();
				GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
				// Shrinks the packet to 0.6 and snaps it to (3.97, -0.06) on the shelf; Placed was
				// set first, so this block does not run again on later frames.
				packet1.transform.DOScale (0.6f, 0.1f);
				packet1.transform.position = new Vector3 (3.97f, -0.06f, 0f);
				GameObject.Find ("indication-hand").GetComponent<SpriteRenderer> ().enabled = false;
				// Restarts the fifteen belt lines and, as in Start, stops them 1.7 seconds later
				// while packet2 rides in to x = -3.86 and unlocks the chips button for round two.
				GameObject.Find ("line").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line2").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line3").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line4").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line5").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line6").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line7").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line8").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line9").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line10").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line11").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line12").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line13").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line14").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line15").GetComponent<cloudMove> ().enabled = true;
				Invoke ("stopMoving",1.7f);

				GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Play ();
				packet2.transform.DOMoveX (-3.86f,2f).OnComplete(()=>{
					chipsBtnOff.GetComponent<Animator>().enabled=true;
					isChipsBtnOff=false;
					GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Stop ();
				});
			}
		}
		if (isPacket2Picked == true && isPacket2Placed == false) {
			packet2.transform.position = mousePos;
			Bounds packetTouchBound2 = packet2.GetComponent<SpriteRenderer> ().bounds;
			// Packet2's slot is marked by packet15; the packet is shrunk to 0.35 at (4.07, 1.3),
			// and packet3 is sent in the same way.
			if (packetTouchBound2.Contains (GameObject.Find ("packet15").transform.position)) {
				isPacket2Placed = true;
				GameObject.Find ("Gud (1)").GetComponent<ParticleSystem>().Play();
				GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
				packet2.transform.DOScale (0.35f, 0.1f);
				packet2.transform.position = new Vector3 (4.07f, 1.3f, 0f);
				GameObject.Find ("indication-hand").GetComponent<SpriteRenderer> ().enabled = false;
				GameObject.Find ("line").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line2").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line3").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line4").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line5").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line6").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line7").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line8").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line9").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line10").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line11").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line12").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line13").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line14").GetComponent<cloudMove> ().enabled = true;
				GameObject.Find ("line15").GetComponent<cloudMove> ().enabled = true;
				Invoke ("stopMoving",1.7f);
				GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Play ();
				packet3.transform.DOMoveX (-3.86f,2f).OnComplete(()=>{
					chipsBtnOff.GetComponent<Animator>().enabled=true;
					isChipsBtnOff=false;
					GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Stop ();
				});
			}
		}
		if (isPacket3Picked == true && isPacket3Placed == false) {
			packet3.transform.position = mousePos;
			Bounds packetTouchBound3 = packet3.GetComponent<SpriteRenderer>().bounds;
			// The last packet's slot is marked by packet25; placing it does not restart the belt
			// and shows btnNext instead.
			if (packetTouchBound3.Contains (GameObject.Find ("packet25").transform.position)) {
				isPacket3Placed = true;
				GameObject.Find ("Gud (2)").GetComponent<ParticleSystem>().Play();
				GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
				packet3.transform.DOScale (0.25f, 0.1f);
				packet3.transform.position = new Vector3 (3.90f, 2.18f, 0f);
				GameObject.Find ("indication-hand").GetComponent<SpriteRenderer> ().enabled = false;
				btnNext.GetComponent<SpriteRenderer> ().enabled = true;
			}
		
		}

	}

	/// <summary>
	/// If the pointer is released before the held packet reached its slot, the packet goes back to
	/// savedPosition and the hint hand reappears.
	/// </summary>
	void onTouchEnded(){
		Vector3 mousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		mousePos.z = 0;

		if (isPacket1Picked == true && isPacket1Placed == false) {
			isPacket1Picked = false;
			packet1.transform.position = savedPosition;
			// DORestart(true) starts the paused hint tween again from its beginning, including any
			// delay.
			GameObject.Find ("indication-hand").transform.DORestart (true);
			GameObject.Find ("indication-hand").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (isPacket2Picked == true && isPacket2Placed == false) {
			isPacket2Picked = false;
			packet2.transform.position = savedPosition;
			GameObject.Find ("indication-hand").transform.DORestart (true);
			GameObject.Find ("indication-hand").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (isPacket3Picked == true && isPacket3Placed == false) {
			isPacket3Picked = false;
			packet3.transform.position = savedPosition;
			GameObject.Find ("indication-hand").transform.DORestart (true);
			GameObject.Find ("indication-hand").GetComponent<SpriteRenderer> ().enabled = true;
		}

	}
}
