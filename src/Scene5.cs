/*
 * Runs a scripted potato-cutting scene driven by DOTween chains, Invoke timers and per-frame
 * flags. A belt first slides a potato in. Each tap on btnOff then runs a nested tween chain that
 * moves pipe and handle to carry one potato. After that, the cutter button spins and slides two
 * cutters while eight slices fan out and the potato images drain. countProcess counts btnOff
 * presses and serves as the shared phase marker: 1 and 3 handle patato1 and slide patato2 in,
 * while 2 and 4 handle patato2 and reveal the indication hand that gates the cutter button. Tween
 * callbacks and timers set flags that Update reads to animate the belt, wheels, cutters and fill
 * drain, and after the fourth press and second cut btnNext leads to Scene6.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
using DG;

/// <summary>
/// Uses scene objects found by name every time, so renaming any object in the hierarchy (line,
/// wheel1, pipe, handle, slice1 and so on) makes GameObject.Find return null at that call.
/// </summary>
public class Scene5 : MonoBehaviour {
	/// <summary>
	/// Set on mouse-button down and cleared on release; while set, Update calls onTouchMoved every
	/// frame.
	/// </summary>
	private bool isMouseDown;

	/// <summary>
	/// Update reads these flags each frame: the belt and wheels start moving (true) until Start's
	/// slide ends, cutterWheelMoved spins both cutters, and isCuttingProcessStart drains the potato
	/// images.
	/// </summary>
	bool isRailingMove=true,isTableWeheelMove=true,cutterWheelMoved,isCuttingProcessStart;
	/// <summary>
	/// Belt line shift in world units per frame, e.g. at 60 fps the line moves 1.2 units per
	/// second.
	/// </summary>
	float speed=0.02f;
	public Image potato1,potato2;
	public  GameObject btnOff, btnOn;
	public  GameObject btnCutterOff, btnCutterOn,btnNext;
	/// <summary>
	/// Locks btnOff; it starts true so taps are ignored until Start's opening slide finishes and
	/// clears it.
	/// </summary>
	bool isOffBtnPressed=true;
	/// <summary>
	/// Incremented once per accepted btnOff tap; phases 1 to 4 choose which potato is handled and
	/// when the cutter and Next buttons respond.
	/// </summary>
	public int countProcess;
	// Use this for initialization
	void Start () {
		// Forces a 3:2 view so the hard-coded world positions below line up with the artwork.
		Camera.main.aspect = 3f/2;
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Bottom); 

		// Image.fillAmount is clamped to 0–1, so 100 simply sets the images full.
		potato1.GetComponent<Image> ().fillAmount = 100;
		potato2.GetComponent<Image> ().fillAmount = 100;



		GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Play ();
		// Slides patato1 to x = -4.03 over 1 s while the belt runs; only when it arrives is the
		// belt stopped and btnOff unlocked and animated.
		GameObject.Find ("patato1").transform.DOMoveX (-4.03f, 1f).OnComplete (() => {
			isRailingMove = false;
			isTableWeheelMove = false;
			isOffBtnPressed=false;
			btnOff.GetComponent<Animator> ().enabled = true;
			GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Stop ();

		});
	}
	/// <summary>
	/// Called by name through Invoke, so the method name must stay as it is.
	/// </summary>
	void stopRailing()
	{
		isRailingMove=false;
	}
	void stopWheel()
	{
		isTableWeheelMove=false;
	}
	// Update is called once per frame
	void Update () {
		// Drains both images by 0.006 per frame, so a full image empties after about 167 frames
		// (about 2.8 s at 60 fps).
		if (isCuttingProcessStart) {
			potato1.GetComponent<Image> ().fillAmount -= 0.006f;
			potato2.GetComponent<Image> ().fillAmount -= 0.006f;
		}
		// Destroys the bgSound object before loading MainScene.
		if (Input.GetKey (KeyCode.Escape)) {
			Destroy(GameObject.Find("bgSound"));
			Application.LoadLevel("MainScene");
		}
		if(isRailingMove)
		{
			GameObject.Find ("line").transform.position = new Vector3 (GameObject.Find ("line").transform.position.x + speed, GameObject.Find ("line").transform.position.y, GameObject.Find ("line").transform.position.z);
		}
		if(isTableWeheelMove)
		{
			// Turns each wheel 3 degrees clockwise per frame by rebuilding its rotation from the
			// current Euler angles.
			GameObject.Find ("wheel1").transform.rotation=Quaternion.Euler(GameObject.Find ("wheel1").transform.rotation.eulerAngles.x,GameObject.Find ("wheel1").transform.rotation.eulerAngles.y,GameObject.Find ("wheel1").transform.rotation.eulerAngles.z-3);
			GameObject.Find ("wheel2").transform.rotation=Quaternion.Euler(GameObject.Find ("wheel2").transform.rotation.eulerAngles.x,GameObject.Find ("wheel2").transform.rotation.eulerAngles.y,GameObject.Find ("wheel2").transform.rotation.eulerAngles.z-3);
			GameObject.Find ("wheel3").transform.rotation=Quaternion.Euler(GameObject.Find ("wheel3").transform.rotation.eulerAngles.x,GameObject.Find ("wheel3").transform.rotation.eulerAngles.y,GameObject.Find ("wheel3").transform.rotation.eulerAngles.z-3);
		}
		if(cutterWheelMoved)
		{
			// Cutters spin faster than the wheels, 10 degrees per frame.
			GameObject.Find ("cutter").transform.rotation=Quaternion.Euler(GameObject.Find ("cutter").transform.rotation.eulerAngles.x,GameObject.Find ("cutter").transform.rotation.eulerAngles.y,GameObject.Find ("cutter").transform.rotation.eulerAngles.z-10);
			GameObject.Find ("cutter (1)").transform.rotation=Quaternion.Euler(GameObject.Find ("cutter (1)").transform.rotation.eulerAngles.x,GameObject.Find ("cutter (1)").transform.rotation.eulerAngles.y,GameObject.Find ("cutter (1)").transform.rotation.eulerAngles.z-10);
		}
		// Down, held and up are checked in this order, so a press and release in the same frame
		// still runs both handlers.
		if(Input.GetMouseButtonDown(0))
		{
			this.isMouseDown = true;
			this.onTouchBegan();
		}

		if(this.isMouseDown)
		{
			this.onTouchMoved();
		}

		if(Input.GetMouseButtonUp(0))
		{
			this.isMouseDown = false;
			this.onTouchEnded();
		}
	}
	/// <summary>
	/// Handles every tap. The btnOff press, the cutter off and on buttons and btnNext are tested in
	/// turn against the same world-space point, so one tap can trigger several of them if their
	/// conditions hold together.
	/// </summary>
	private bool onTouchBegan(){
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Flattens the point onto the sprites' plane; otherwise the camera's z would leave it
		// outside the flat sprite bounds.
		mousePos.z = 0;



		// Accepts a press only when btnOff is unlocked; locking at once blocks repeat taps while
		// the tween chain below runs.
		if (btnOff.GetComponent<SpriteRenderer> ().bounds.Contains (mousePos)&&!isOffBtnPressed) {
			isOffBtnPressed=true;
			GameObject.Find ("clickSound").GetComponent<AudioSource> ().Play ();
			countProcess++;
			btnOff.GetComponent<Animator> ().enabled = false;
			btnOff.GetComponent<SpriteRenderer> ().enabled = false;
			btnOn.GetComponent<SpriteRenderer> ().enabled = true;
			// Odd phases carry patato1 through the machine, and even phases carry patato2.
			if (countProcess == 1 || countProcess == 3) {
				GameObject.Find ("machine_2").GetComponent<AudioSource> ().Play ();
				// Each step starts in the previous tween's OnComplete, so the pipe lowers, picks
				// up, rises, the handle lifts and moves, and the pipe drops again strictly in
				// sequence.
				GameObject.Find ("pipe").transform.DOLocalMoveY(-0.84f,1f).OnComplete (() => {
					GameObject.Find("seed_droping-sound").GetComponent<AudioSource>().Play();
					// Parenting the potato to needle makes it ride along with the later pipe and
					// handle moves.
					GameObject.Find ("patato1").transform.parent = GameObject.Find ("needle").transform;
					GameObject.Find ("pipe").transform.DOLocalMoveY(.06f,1f).OnComplete (() => {

						GameObject.Find ("handle").transform.DOLocalMoveY(4.18f,1f).OnComplete (() => {
							GameObject.Find ("handle").transform.DOMoveX(-1.07f,1f).OnComplete (() => {
								GameObject.Find ("pipe").transform.DOLocalMoveY(-0.33f,1f).OnComplete (() => {
									// Patato2 slides in as the next potato while patato1's sprite
									// is swapped for the potato1 UI image that later drains.
									GameObject.Find ("patato2").transform.DOMoveX(-4.03f,1f);
									GameObject.Find ("patato1").GetComponent<SpriteRenderer> ().enabled = false;
									potato1.GetComponent<Image> ().enabled = true;
									GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
									GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
									GameObject.Find("pipe").transform.DOLocalMoveY(.06f,1f).OnComplete (() => {
										GameObject.Find("handle").transform.DOMoveX(-4.06f,1f).OnComplete (() => {

											GameObject.Find("handle").transform.DOLocalMoveY(2.32f,1f);
											GameObject.Find("machine_2").GetComponent<AudioSource>().Stop();

											// Restarts the belt and wheels for 0.9 s, matching the
											// 1 s slide of patato2 closely, then rearms btnOff for
											// the next press.
											isRailingMove=true;
											isTableWeheelMove=true;
											Invoke("stopRailing",0.9f);
											Invoke("stopWheel",0.9f);
											btnOff.GetComponent<Animator> ().enabled = true;
											btnOff.GetComponent<SpriteRenderer> ().enabled = true;
											btnOn.GetComponent<SpriteRenderer> ().enabled = false;
											isOffBtnPressed=false;
										});
									});
								});
							});
						});
					});
				});
			} else if (countProcess == 2 || countProcess == 4) {
				GameObject.Find ("machine_2").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("pipe").transform.DOLocalMoveY(-0.84f,1f).OnComplete (() => {
					GameObject.Find("seed_droping-sound").GetComponent<AudioSource>().Play();
					GameObject.Find ("patato2").transform.parent = GameObject.Find ("needle").transform;
					GameObject.Find ("pipe").transform.DOLocalMoveY(.06f,1f).OnComplete (() => {
						GameObject.Find ("handle").transform.DOLocalMoveY(4.18f,1f).OnComplete (() => {
							// The handle travels further here (x = 1.55 over 3 s) than for
							// patato1, so this chain takes about 2 s longer.
							GameObject.Find ("handle").transform.DOMoveX(1.55f,3f).OnComplete (() => {
								GameObject.Find ("pipe").transform.DOLocalMoveY(-0.33f,1f).OnComplete (() => {
									GameObject.Find ("patato1").transform.DOMoveX(-4.03f,1f);
									GameObject.Find ("patato2").GetComponent<SpriteRenderer> ().enabled = false;
									potato2.GetComponent<Image> ().enabled = true;
									GameObject.Find ("Gud (1)").GetComponent<ParticleSystem> ().Play ();
									GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
									GameObject.Find("pipe").transform.DOLocalMoveY(.06f,1f).OnComplete (() => {
										GameObject.Find("handle").transform.DOMoveX(-4.06f,1f).OnComplete (() => {

											GameObject.Find("handle").transform.DOLocalMoveY(2.32f,1f);
											GameObject.Find("machine_2").GetComponent<AudioSource>().Stop();

											// Showing the hand is the signal that unlocks the
											// cutter button; btnOff stays locked in this branch.
											GameObject.Find("indication-hand").GetComponent<SpriteRenderer>().enabled=true;

										});
									});
								});
							});
						});
					});
				});
			}
		}



		// Cutter buttons respond only after a patato2 pass, when countProcess is 2 or 4.
		if (countProcess==2||countProcess==4) {
			// This branch hides the hand, so the cutter-on test further down fails during the same
			// tap and the machine cannot start and stop at once.
			if (btnCutterOff.GetComponent<SpriteRenderer> ().bounds.Contains (mousePos) && btnCutterOff.GetComponent<SpriteRenderer> ().enabled && GameObject.Find ("indication-hand").GetComponent<SpriteRenderer> ().enabled) {
			
				cutterWheelMoved = true;
				// Draining begins 0.8 s after the cutters start spinning.
				Invoke("startPotatoCutting",0.8f);
				GameObject.Find ("cuttingMachineSound").GetComponent<AudioSource> ().Play ();
				btnCutterOff.GetComponent<SpriteRenderer> ().enabled = false;
				btnCutterOn.GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find ("indication-hand").GetComponent<SpriteRenderer>().enabled=false;
				GameObject.Find ("cutter").transform.DOMoveX (-0.68f, 7f);
				// Both cutters slide for 7 s; when the second finishes, the hand reappears at the
				// stop position and draining ends, which unlocks the cutter-on branch.
				GameObject.Find ("cutter (1)").transform.DOMoveX (1.93f, 7f).OnComplete (() => {
					GameObject.Find ("indication-hand").GetComponent<SpriteRenderer>().enabled=true;
					GameObject.Find ("indication-hand").transform.position=new Vector3(-2.9f,0.74f,0);
					isCuttingProcessStart=false;
				});
				// Each slice becomes visible at the same delay its fall tween uses (1.5, 1.7, 1.9,
				// 2.1 s), and both potatoes share those times.
				Invoke("showSlice1",1.5f);
				Invoke("showSlice2",1.7f);
				Invoke("showSlice3",1.9f);
				Invoke("showSlice4",2.1f);

				Invoke("showSlice5",1.5f);
				Invoke("showSlice6",1.7f);
				Invoke("showSlice7",1.9f);
				Invoke("showSlice8",2.1f);


				//cutting animation
				GameObject.Find ("slice1").transform.DOMove(new Vector3(-0.87f,-1.47f,0),1.5f).SetDelay(1.5f);
				// Slices 1–4 land to the left under the first cutter, and slices 5–8 land to the
				// right under the second.
				GameObject.Find ("slice2").transform.DOMove(new Vector3(-0.53f,-1.47f,0),1.5f).SetDelay(1.7f);
				GameObject.Find ("slice3").transform.DOMove(new Vector3(-0.26f,-1.5f,0),1.5f).SetDelay(1.9f);
				GameObject.Find ("slice4").transform.DOMove(new Vector3(-0.05f,-1.68f,0),1.5f).SetDelay(2.1f);


				GameObject.Find ("slice5").transform.DOMove(new Vector3(1.62f,-1.47f,0),1.5f).SetDelay(1.5f);
				GameObject.Find ("slice6").transform.DOMove(new Vector3(2.0f,-1.47f,0),1.5f).SetDelay(1.7f);
				GameObject.Find ("slice7").transform.DOMove(new Vector3(2.29f,-1.61f,0),1.5f).SetDelay(1.9f);
				GameObject.Find ("slice8").transform.DOMove(new Vector3(2.53f,-1.49f,0),1.5f).SetDelay(2.1f).OnComplete (() => {
					
				});

			
				//cutting animation end
			}
			// Stops cutting: switches the sound from cutter to belt, swaps the button sprites back
			// and restarts the belt and wheels until the slice exit finishes.
			if (btnCutterOn.GetComponent<SpriteRenderer> ().bounds.Contains (mousePos) && btnCutterOn.GetComponent<SpriteRenderer> ().enabled && GameObject.Find ("indication-hand").GetComponent<SpriteRenderer> ().enabled) {
				GameObject.Find ("cuttingMachineSound").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Play ();
				btnCutterOff.GetComponent<SpriteRenderer> ().enabled = true;
				btnCutterOn.GetComponent<SpriteRenderer> ().enabled = false;
				isRailingMove=true;
				isTableWeheelMove=true;
				// Only after the first cut are both potatoes unparented from needle and returned
				// to the belt start; after the fourth press they are left where they are.
				if(countProcess==2)
				{//activate potato again
					GameObject.Find ("patato1").transform.parent=null;
					GameObject.Find ("patato2").transform.parent= null;
					GameObject.Find ("patato1").transform.position=new Vector3(-5.55f,-1.37f,0);
					GameObject.Find ("patato2").transform.position=new Vector3(-5.55f,-1.37f,0);
					GameObject.Find ("patato1").GetComponent<SpriteRenderer> ().enabled=true;
					GameObject.Find ("patato2").GetComponent<SpriteRenderer> ().enabled=true;

				}
				GameObject.Find ("indication-hand").GetComponent<SpriteRenderer>().enabled=false;
				GameObject.Find ("cutter").transform.DOMoveX (-2.09f, 3f);
				// Cutters return in 3 s; on the final phase their return reveals btnNext.
				GameObject.Find ("cutter (1)").transform.DOMoveX (0.52f, 3f).OnComplete (() => {
					cutterWheelMoved = false;
					if (countProcess == 4) {
						btnNext.GetComponent<SpriteRenderer> ().enabled = true;
					}
				});


				//cutting animation
				GameObject.Find ("slice1").transform.DOMove(new Vector3(5.46f,-1.47f,0),5f);
				// Slices ride off to the right over 5 s with the belt.
				GameObject.Find ("slice2").transform.DOMove(new Vector3(5.8f,-1.47f,0),5f);
				GameObject.Find ("slice3").transform.DOMove(new Vector3(6.07f,-1.5f,0),5f);
				GameObject.Find ("slice4").transform.DOMove(new Vector3(6.28f,-1.68f,0),5f);


				GameObject.Find ("slice5").transform.DOMove(new Vector3(7.95f,-1.47f,0),5f);
				GameObject.Find ("slice6").transform.DOMove(new Vector3(8.33f,-1.47f,0),5f);
				GameObject.Find ("slice7").transform.DOMove(new Vector3(8.62f,-1.61f,0),5f);
				// After the slices leave, the images are hidden and refilled, and the belt stops
				// 0.1 s later.
				GameObject.Find ("slice8").transform.DOMove(new Vector3(8.86f,-1.49f,0),5f).OnComplete (() => {
				
					GameObject.Find ("conveyer-belt").GetComponent<AudioSource> ().Stop ();
					potato1.GetComponent<Image> ().enabled=false;
					potato2.GetComponent<Image> ().enabled=false;
					potato1.GetComponent<Image> ().fillAmount = 100;
					potato2.GetComponent<Image> ().fillAmount = 100;
					Invoke("stopRailing",0.1f);
					Invoke("stopWheel",0.1f);

					if(countProcess==2)
					{
						// Returns slices to the potato position and hides them so the second cut
						// can show them again; the hand moves back above the btnOff area.
						GameObject.Find ("slice1").transform.position =new Vector3(-0.87f,0.51f,0);
						GameObject.Find ("slice2").transform.position =new Vector3(-0.852f,0.538f,0);
						GameObject.Find ("slice3").transform.position =new Vector3(-0.869f,0.555f,0);
						GameObject.Find ("slice4").transform.position =new Vector3(-0.861f,0.569f,0);


						GameObject.Find ("slice5").transform.position =new Vector3(1.62f,0.51f,0);
						GameObject.Find ("slice6").transform.position =new Vector3(1.638f,0.538f,0);
						GameObject.Find ("slice7").transform.position =new Vector3(1.621f,0.555f,0);
						GameObject.Find ("slice8").transform.position =new Vector3(1.629f,0.569f,0);
						GameObject.Find ("slice1").GetComponent<SpriteRenderer> ().enabled = false;
						GameObject.Find ("slice2").GetComponent<SpriteRenderer> ().enabled = false;
						GameObject.Find ("slice3").GetComponent<SpriteRenderer> ().enabled = false;
						GameObject.Find ("slice4").GetComponent<SpriteRenderer> ().enabled = false;


						GameObject.Find ("slice5").GetComponent<SpriteRenderer> ().enabled = false;
						GameObject.Find ("slice6").GetComponent<SpriteRenderer> ().enabled = false;
						GameObject.Find ("slice7").GetComponent<SpriteRenderer> ().enabled = false;
						GameObject.Find ("slice8").GetComponent<SpriteRenderer> ().enabled = false;
						GameObject.Find ("indication-hand").transform.position=new Vector3(-2.96f,2.17f,0);


					}
				});
				if(countProcess==2)
				{//activate potatos again and move them to cut
					// After a 4 s delay, patato1 slides back in over 1 s, and only then is btnOff
					// rearmed for press 3.
					GameObject.Find ("patato1").transform.DOMoveX(-4.03f,1f).SetDelay(4f).OnComplete ( ()=>{
						isOffBtnPressed=false;
						btnOff.GetComponent<Animator> ().enabled = true;
						btnOff.GetComponent<SpriteRenderer> ().enabled = true;
						btnOn.GetComponent<SpriteRenderer> ().enabled = false;
						GameObject.Find ("patato2").transform.DOScale(1f,0.1f);
					});
				}
			}
		}

		// btnNext is live only while its sprite is shown, which happens after the cutters retract
		// in phase 4.
		if(btnNext.GetComponent<SpriteRenderer> ().bounds.Contains (mousePos)&&btnNext.GetComponent<SpriteRenderer> ().enabled)
		{
			GameObject.Find ("clickSound").GetComponent<AudioSource> ().Play ();
			// The 1.5 s delay lets the click and sparkle sounds play before Scene6 replaces this
			// scene.
			Invoke ("goToNextScene", 1.5f);
			GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
		}


		return true;
	}
	void goToNextScene()
	{
		SceneManager.LoadScene ("Scene6");
	}
	/// <summary>
	/// Invoked 0.8 s after the cutter starts, so Update begins draining the potato images only
	/// then.
	/// </summary>
	void startPotatoCutting()
	{
		isCuttingProcessStart = true;
		Debug.Log ("bool true"+isCuttingProcessStart);
	}
	/// <summary>
	/// The eight showSliceN methods are called by name from Invoke and each reveals one slice
	/// sprite.
	/// </summary>
	void showSlice1()
	{
		GameObject.Find ("slice1").GetComponent<SpriteRenderer> ().enabled = true;
	}void showSlice2()
	{
		GameObject.Find ("slice2").GetComponent<SpriteRenderer> ().enabled = true;
	}void showSlice3()
	{
		GameObject.Find ("slice3").GetComponent<SpriteRenderer> ().enabled = true;
	}void showSlice4()
	{
		GameObject.Find ("slice4").GetComponent<SpriteRenderer> ().enabled = true;
	}void showSlice5()
	{
		GameObject.Find ("slice5").GetComponent<SpriteRenderer> ().enabled = true;
	}void showSlice6()
	{
		GameObject.Find ("slice6").GetComponent<SpriteRenderer> ().enabled = true;
	}void showSlice7()
	{
		GameObject.Find ("slice7").GetComponent<SpriteRenderer> ().enabled = true;
	}void showSlice8()
	{
		GameObject.Find ("slice8").GetComponent<SpriteRenderer> ().enabled = true;
	}
	/// <summary>
	/// Called every frame while the button is held; it converts the pointer to a flattened world
	/// point the same way onTouchBegan does.
	/// </summary>
	private void onTouchMoved()
	{
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		mousePos.z = 0;

	}

	/// <summary>
	/// Runs once on release, after isMouseDown has been cleared.
	/// </summary>
	private void onTouchEnded()
	{
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		mousePos.z = 0;

	}
}
