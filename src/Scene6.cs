/*
 * Runs one step of a cooking scene as a fixed sequence of three switches: dryer, salt and chilli
 * are each tapped on in order, a timed series of tweens plays, then the same three are tapped off
 * in the same order and a next button appears. Update polls the left mouse button and passes each
 * press to onTouchBegan. onTouchBegan hit-tests the world-space tap against each button's sprite
 * bounds in a fixed order. The bool fields carry the progress: each branch sets its own flag so it
 * runs once, and changes the flag that unlocks the next branch. Tapping next waits 1.5 seconds,
 * then hands scene 7 to the loading scene.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scene6 : MonoBehaviour {

	/// <summary>
	/// True from the frame the left button goes down until the frame it comes up.
	/// </summary>
	bool isMouseDown;

	public GameObject btnDryer,btnSalt,btnChilli,btnNext;

	/// <summary>
	/// Set by the chilli-on tap and cleared by the chilli-off tap; while it is true, Update spins
	/// the three wheels.
	/// </summary>
	bool isTableWeheelMove;

	/// <summary>
	/// Set once each by the on-taps and never cleared, so the on phase cannot repeat; each one
	/// gates the next button's on-tap.
	/// </summary>
	bool isDryerBtnSelected;
	bool isSaltBtnSelected;
	bool isChilliBtnSelected;

	/// <summary>
	/// These start true, which locks every off-tap. The dryer's is cleared by the end of the
	/// timeline, and each off-tap clears the next one's, giving the order dryer, salt, chilli.
	/// </summary>
	private bool isDryerBtnOff = true;
	private bool isSaltBtnOff = true;
	private bool isChilliBtnOff = true;
	// Use this for initialization
	void Start () {
		// Forces a 3:2 view whatever the screen shape, so the width shown is 1.5 times the height.
		Camera.main.aspect=1.5f;

		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.TeldetixTop);
	}
	
	// Update is called once per frame
	void Update () {


		// GetKey stays true while the key is held, so this can fire on several frames before the
		// scene change takes effect.
		if (Input.GetKey(KeyCode.Escape))
		{
            Destroy(GameObject.Find("bgSound"));
            Application.LoadLevel("MainScene");
		}

		// The z angle drops by 3 degrees each frame, so the speed follows the frame rate: at 60
		// frames per second a wheel turns 180 degrees a second.
		if (isTableWeheelMove) {
			GameObject.Find ("wheel1").transform.rotation = Quaternion.Euler (GameObject.Find ("wheel1").transform.rotation.eulerAngles.x, GameObject.Find ("wheel1").transform.rotation.eulerAngles.y, GameObject.Find ("wheel1").transform.rotation.eulerAngles.z - (3));
			GameObject.Find ("wheel2").transform.rotation = Quaternion.Euler (GameObject.Find ("wheel2").transform.rotation.eulerAngles.x, GameObject.Find ("wheel2").transform.rotation.eulerAngles.y, GameObject.Find ("wheel2").transform.rotation.eulerAngles.z - (3));
			GameObject.Find ("wheel3").transform.rotation = Quaternion.Euler (GameObject.Find ("wheel3").transform.rotation.eulerAngles.x, GameObject.Find ("wheel3").transform.rotation.eulerAngles.y, GameObject.Find ("wheel3").transform.rotation.eulerAngles.z - (3));
		}

		// Down and up are checked separately, so a click that starts and ends in the same frame
		// still runs onTouchBegan and then onTouchEnded.
		if(Input.GetMouseButtonDown(0))
		{
			isMouseDown = true;
			onTouchBegan();
		}
		if (isMouseDown) {
			onTouchMoved ();
		}
		if (Input.GetMouseButtonUp (0)) {
			isMouseDown=false;
			onTouchEnded ();
		}
	}

	bool onTouchBegan () {

		Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		// The camera's depth is dropped so the point lies in the plane of the flat sprite bounds
		// tested below; otherwise Contains would miss them.
		pos.z=0;

		Bounds dryerBtn = btnDryer.GetComponent<SpriteRenderer> ().bounds;
		// The dryer switches on only while the hint hand is visible, and only once: the hand shows
		// again for the switch-off.
		if (dryerBtn.Contains (pos) && !isDryerBtnSelected && GameObject.Find ("indication-hand").GetComponent<SpriteRenderer>().enabled) {
			isDryerBtnSelected=true;
			GameObject.Find ("Steam").GetComponent<ParticleSystem> ().Play ();
			// Gud is moved to the tap point before it plays, so its particles start where the
			// player touched; every branch below does the same.
			GameObject.Find ("Gud").transform.position = pos;
			GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("WindSound").GetComponent<AudioSource>().Play();

			GameObject.Find ("indication-hand").GetComponent<SpriteRenderer>().enabled=false;
			
			// Turns the dryer button to -50 degrees in half a second; the off branch turns it back
			// to 0.
			btnDryer.transform.DORotate (new Vector3 (0, 0, -50), 0.5f, RotateMode.Fast);
			
			// Only the button whose turn it is keeps its Animator running: each branch switches
			// off its own Animator and switches on the next button's.
			btnSalt.GetComponent<Animator> ().enabled = true;
		}

		Bounds saltBtn = btnSalt.GetComponent<SpriteRenderer> ().bounds;
		// Needs the dryer on first. An earlier tap on the salt button also fails the salt-off
		// check below, because isSaltBtnOff is still true, so nothing happens.
		if (saltBtn.Contains (pos) && !isSaltBtnSelected && isDryerBtnSelected) {
			isSaltBtnSelected=true;
			GameObject.Find ("saltParticles").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Gud").transform.position = pos;
			GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("salt and pepper_Sound").GetComponent<AudioSource>().Play();
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();

			btnSalt.transform.DORotate (new Vector3 (0, 0, -90), 0.5f, RotateMode.Fast);
			btnDryer.transform.DOScale(1f,0.1f);
			btnSalt.GetComponent<Animator> ().enabled = false;
			
			btnChilli.GetComponent<Animator> ().enabled = true;
		}

		Bounds chilliBtn = btnChilli.GetComponent<SpriteRenderer> ().bounds;
		if (chilliBtn.Contains (pos) && !isChilliBtnSelected && isSaltBtnSelected) {
			isChilliBtnSelected=true;
			GameObject.Find ("black-paperParticles").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Gud").transform.position = pos;
			GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("salt and pepper_Sound (1)").GetComponent<AudioSource>().Play();
			GameObject.Find ("conveyer-belt").GetComponent<AudioSource>().Play();
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();

			isTableWeheelMove=true;

			GameObject.Find ("line").GetComponent<cloudMove> ().enabled = true;

			// Moves to x = 37 over 90 seconds without snapping, so the movement keeps going about
			// 30 seconds after the hand returns.
			GameObject.Find ("patato-pieces").transform.DOMoveX (37, 90 , false).OnComplete(() => {
				
			});
			btnChilli.transform.DORotate (new Vector3 (0, 0, -90), 0.5f, RotateMode.Fast);

			btnChilli.GetComponent<Animator> ().enabled = false;
			btnChilli.transform.DOScale(1f,0.1f);

			// Delays are in seconds from the chilli tap, and each object grows to scale 1 in 0.3
			// s. The delays are not in name order; for example, s2 at 10.6 s comes before c1 at 11
			// s.
			GameObject.Find ("s1").transform.DOScale(1f,0.3f).SetDelay(8.5f);
			GameObject.Find ("c1").transform.DOScale(1f,0.3f).SetDelay(11f);
			GameObject.Find ("s2").transform.DOScale(1f,0.3f).SetDelay(10.6f);
			GameObject.Find ("c2").transform.DOScale(1f,0.3f).SetDelay(13.6f);
			GameObject.Find ("s3").transform.DOScale(1f,0.3f).SetDelay(12.8f);
			GameObject.Find ("c3").transform.DOScale(1f,0.3f).SetDelay(15.8f);
			GameObject.Find ("s4").transform.DOScale(1f,0.3f).SetDelay(15.5f);
			GameObject.Find ("c4").transform.DOScale(1f,0.3f).SetDelay(18.5f);
			GameObject.Find ("s5").transform.DOScale(1f,0.3f).SetDelay(18.5f);
			GameObject.Find ("c5").transform.DOScale(1f,0.3f).SetDelay(21.5f);
			GameObject.Find ("s6").transform.DOScale(1f,0.3f).SetDelay(21.5f);
			GameObject.Find ("c6").transform.DOScale(1f,0.3f).SetDelay(24.5f);
			GameObject.Find ("s7").transform.DOScale(1f,0.3f).SetDelay(24.5f);
			GameObject.Find ("c7").transform.DOScale(1f,0.3f).SetDelay(27.5f);
			GameObject.Find ("s8").transform.DOScale(1f,0.3f).SetDelay(27.4f);
			GameObject.Find ("c8").transform.DOScale(1f,0.3f).SetDelay(30.6f);
			GameObject.Find ("s9").transform.DOScale(1f,0.3f).SetDelay(30.3f);
			GameObject.Find ("c9").transform.DOScale(1f,0.3f).SetDelay(33.6f);
			GameObject.Find ("s10").transform.DOScale(1f,0.3f).SetDelay(33f);
			GameObject.Find ("c10").transform.DOScale(1f,0.3f).SetDelay(36.6f);
			GameObject.Find ("s11").transform.DOScale(1f,0.3f).SetDelay(36f);
			GameObject.Find ("c11").transform.DOScale(1f,0.3f).SetDelay(39.6f);
			GameObject.Find ("s12").transform.DOScale(1f,0.3f).SetDelay(39.1f);
			GameObject.Find ("c12").transform.DOScale(1f,0.3f).SetDelay(43.5f);
			GameObject.Find ("s13").transform.DOScale(1f,0.3f).SetDelay(42.5f);
			GameObject.Find ("c13").transform.DOScale(1f,0.3f).SetDelay(46.5f);
			GameObject.Find ("s14").transform.DOScale(1f,0.3f).SetDelay(45.5f);
			GameObject.Find ("c14").transform.DOScale(1f,0.3f).SetDelay(50.5f);
			GameObject.Find ("s15").transform.DOScale(1f,0.3f).SetDelay(49.5f);
			GameObject.Find ("c15").transform.DOScale(1f,0.3f).SetDelay(55f);
			GameObject.Find ("s16").transform.DOScale(1f,0.3f).SetDelay(55f);
			// Its tween finishes about 60.3 s after the tap. It then shows the hand again and
			// unlocks the dryer-off tap, while the dryer-on branch stays closed because
			// isDryerBtnSelected is still true.
			GameObject.Find ("c16").transform.DOScale(1f,0.3f).SetDelay(60f).OnComplete(()=>{

				GameObject.Find ("indication-hand").GetComponent<SpriteRenderer>().enabled=true;
				isDryerBtnOff=false;
			});

		}

		Bounds dryerBtnOff = btnDryer.GetComponent<SpriteRenderer> ().bounds;
		// Only the timeline callback clears isDryerBtnOff, so the tap that turns the dryer on
		// cannot also turn it off in the same pass.
		if (dryerBtnOff.Contains (pos) && !isDryerBtnOff) {
			isDryerBtnOff=true;
			GameObject.Find ("Steam").GetComponent<ParticleSystem> ().Stop ();
			GameObject.Find ("Gud").transform.position = pos;
			GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("WindSound").GetComponent<AudioSource>().Stop();
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();

			// Unlocks the salt-off tap, so the off phase keeps the same order as the on phase.
			isSaltBtnOff=false;
			GameObject.Find ("indication-hand").GetComponent<SpriteRenderer>().enabled=false;

			btnDryer.transform.DORotate (new Vector3 (0, 0, 0), 0.5f, RotateMode.Fast);

			btnSalt.GetComponent<Animator> ().enabled = true;
		}

		Bounds saltBtnOff = btnSalt.GetComponent<SpriteRenderer> ().bounds;
		if (saltBtnOff.Contains (pos) && !isSaltBtnOff) {
			isSaltBtnOff=true;
			GameObject.Find ("saltParticles").GetComponent<ParticleSystem> ().Stop ();
			GameObject.Find ("Gud").transform.position = pos;
			GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("salt and pepper_Sound").GetComponent<AudioSource>().Stop();
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();

			// Unlocks the chilli-off tap, the last switch in the off phase.
			isChilliBtnOff=false;
			btnSalt.transform.DORotate (new Vector3 (0, 0, 0), 0.5f, RotateMode.Fast);
			btnSalt.GetComponent<Animator> ().enabled = false;

			btnChilli.GetComponent<Animator> ().enabled = true;
		}

		Bounds chilliBtnOff = btnChilli.GetComponent<SpriteRenderer> ().bounds;
		// Stops the pepper particles, the sounds and the wheels. It also shows the next button,
		// the only route out apart from Escape.
		if (chilliBtnOff.Contains (pos) && !isChilliBtnOff) {
			isChilliBtnOff=true;
			GameObject.Find ("black-paperParticles").GetComponent<ParticleSystem> ().Stop ();
			GameObject.Find ("Gud").transform.position = pos;
			GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("salt and pepper_Sound (1)").GetComponent<AudioSource>().Stop();
			GameObject.Find ("conveyer-belt").GetComponent<AudioSource>().Stop();
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();

			btnChilli.transform.DORotate (new Vector3 (0, 0, 0), 0.5f, RotateMode.Fast);
			btnChilli.GetComponent<Animator> ().enabled = false;

			isTableWeheelMove=false;

			// The component is destroyed rather than disabled, so the line object no longer has it
			// at all.
			Destroy (GameObject.Find ("line").GetComponent<cloudMove> ());

			// Showing this sprite is what arms the next-button check below.
			btnNext.GetComponent<SpriteRenderer> ().enabled = true;
		}


		Bounds nextBtn = btnNext.GetComponent<SpriteRenderer> ().bounds;
		// The enabled test keeps the next button inert until the chilli-off tap.
		if (nextBtn.Contains (pos) && btnNext.GetComponent<SpriteRenderer> ().enabled) {
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();
			// The 1.5 second delay lets the click and sparkle sounds play before the scene
			// changes.
			Invoke("goToNextScene",1.5f);
			GameObject.Find ("sparkleSound").GetComponent<AudioSource>().Play();
		}


		return true;
	}
	/// <summary>
	/// Sets the static scene number first, so it is already in place when LoadingScene starts.
	/// </summary>
	void goToNextScene(){
		LoadingScene.SceneNumber = 7;
		SceneManager.LoadScene("LoadingScene");
	}
	void onTouchMoved () {
		Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		pos.z=0;
	}
	void onTouchEnded () {
		Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		pos.z=0;
	}
}
