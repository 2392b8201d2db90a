/*
 * Runs a tap-and-drag sequence in one scene. Three wheel buttons in turn start waterfalls that
 * raise a water layer. Turning the third wheel off unlocks a basket that is dragged onto the
 * water, pours items into a tub and leaves on a cart. That unlocks a fourth wheel, whose scrubbing
 * animation reveals a next button that opens the loading scene. Update turns mouse button state
 * into began, moved and ended handlers that share boolean flags, and objects are fetched by name
 * with GameObject.Find at each use, so scene object names must match exactly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Scene3 : MonoBehaviour
{
	private void Start()
	{
		// Forces a 3:2 aspect regardless of screen size, so the fixed world coordinates used below
		// line up with the layout.
		Camera.main.aspect = 1.5f;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BOTTOM_CENTER);
	}

	/// <summary>
	/// Reached only through Invoke by its string name, so renaming it silently breaks the next
	/// button; it stores 4 in the static LoadingScene.SceneNumber before loading the scene named
	/// LoadingScene.
	/// </summary>
	private void goToNextScene()
	{
		LoadingScene.SceneNumber = 4;
		SceneManager.LoadScene ("LoadingScene", LoadSceneMode.Single);
	}

	private void Update()
	{
		// GetKey stays true on every frame the key is held; the bgSound object is destroyed before
		// MainScene loads.
		if (Input.GetKey(KeyCode.Escape))
		{
			Destroy(GameObject.Find("bgSound"));
			Application.LoadLevel("MainScene");
		}
		// isWheelBtnOn becomes true only when the cart leaves and false when wheel 4 is tapped;
		// the 3 degrees per frame makes the spin depend on frame rate, e.g. 180 degrees per second
		// at 60 fps.
		if (this.isWheelBtnOn)
		{
			GameObject.Find("standWheel").transform.rotation = Quaternion.Euler(GameObject.Find("standWheel").transform.rotation.eulerAngles.x, GameObject.Find("standWheel").transform.rotation.eulerAngles.y, GameObject.Find("standWheel").transform.rotation.eulerAngles.z - 3f);
		}
		// On a press frame, began runs before moved, so a basket grabbed on that frame is moved to
		// the pointer at once.
		if (Input.GetMouseButtonDown(0))
		{
			this.isMouseDown = true;
			this.onTouchBegan();
		}
		if (this.isMouseDown)
		{
			this.onTouchMoved();
		}
		if (Input.GetMouseButtonUp(0))
		{
			this.isMouseDown = false;
			this.onTouchEnded();
		}
	}

	/// <summary>
	/// The checks are separate ifs in sequence, not else-if, so one tap is tested against every
	/// target; the result is always true.
	/// </summary>
	private bool onTouchBegan()
	{
		Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		touchPosition.z = 0f;
		// First tap on wheel 1 turns it on and disables its Animator, so the turn-off branch below
		// cannot also fire on this tap.
		if (this.wheelBtn1.GetComponent<SpriteRenderer>().bounds.Contains(touchPosition) && !this.wheel1Selected)
		{
			this.wheel1Selected = true;
			GameObject.Find("Gud").transform.position = touchPosition;
			GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
			GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
			GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
			GameObject.Find("water-fall-sound").GetComponent<AudioSource>().Play();
			this.wheelBtn1.GetComponent<Animator>().enabled = false;
			// Enabling wheel 2's Animator is what unlocks wheel 2's first-tap branch.
			this.wheelBtn2.GetComponent<Animator>().enabled = true;
			this.wheelBtn1.transform.DORotate(new Vector3(0f, 0f, 90f), 0.3f, RotateMode.Fast);
			// The water layer grows in steps: 0.3 after wheel 1, 0.6 after wheel 2, 1 after wheel
			// 3; the wheel's Animator comes back only after 0.5 s plus 3 s.
			GameObject.Find("waterfall1").transform.DOScaleY(2f, 0.5f).OnComplete(delegate()
			{
				GameObject.Find("water-layer").transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 3f).OnComplete(delegate()
				{
					this.wheelBtn1.GetComponent<Animator>().enabled = true;
				});
			});
		}
		// A later tap, once the Animator is re-enabled, turns wheel 1 off; wheel1Selected stays
		// true, so the wheel cannot be turned on again.
		if (this.wheelBtn1.GetComponent<SpriteRenderer>().bounds.Contains(touchPosition) && this.wheel1Selected && this.wheelBtn1.GetComponent<Animator>().enabled)
		{
			this.wheelBtn1.GetComponent<Animator>().enabled = false;
			GameObject.Find("waterfall1").transform.DOScaleY(0f, 0.3f);
			GameObject.Find("water-fall-sound").GetComponent<AudioSource>().Stop();
			this.wheelBtn1.transform.DORotate(new Vector3(0f, 0f, 0f), 0.3f, RotateMode.Fast);
			GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
			GameObject.Find("Gud").transform.position = touchPosition;
			GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
			GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
		}
		// Needs wheel 2's Animator enabled, which only wheel 1's first tap does here.
		if (this.wheelBtn2.GetComponent<SpriteRenderer>().bounds.Contains(touchPosition) && this.wheelBtn2.GetComponent<Animator>().enabled && !this.wheel2Selected)
		{
			this.wheel2Selected = true;
			GameObject.Find("Gud").transform.position = touchPosition;
			GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
			GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
			GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
			GameObject.Find("water-fall-sound (1)").GetComponent<AudioSource>().Play();
			this.wheelBtn2.GetComponent<Animator>().enabled = false;
			// Unlocks wheel 3's first-tap branch the same way.
			this.wheelBtn3.GetComponent<Animator>().enabled = true;
			this.wheelBtn2.transform.DORotate(new Vector3(0f, 0f, 90f), 0.3f, RotateMode.Fast);
			GameObject.Find("waterfall2").transform.DOScaleY(2f, 0.5f).OnComplete(delegate()
			{
				GameObject.Find("water-layer").transform.DOScale(new Vector3(0.6f, 0.6f, 0.6f), 3f).OnComplete(delegate()
				{
					this.wheelBtn2.GetComponent<Animator>().enabled = true;
				});
			});
		}
		if (this.wheelBtn2.GetComponent<SpriteRenderer>().bounds.Contains(touchPosition) && this.wheel2Selected && this.wheelBtn2.GetComponent<Animator>().enabled)
		{
			GameObject.Find("Gud").transform.position = touchPosition;
			GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
			GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
			GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
			GameObject.Find("water-fall-sound (1)").GetComponent<AudioSource>().Stop();
			this.wheelBtn2.GetComponent<Animator>().enabled = false;
			GameObject.Find("waterfall2").transform.DOScaleY(0f, 0.3f);
			this.wheelBtn2.transform.DORotate(new Vector3(0f, 0f, 0f), 0.3f, RotateMode.Fast);
		}
		if (this.wheelBtn3.GetComponent<SpriteRenderer>().bounds.Contains(touchPosition) && this.wheelBtn3.GetComponent<Animator>().enabled && !this.wheel3Selected)
		{
			this.wheel3Selected = true;
			GameObject.Find("Gud").transform.position = touchPosition;
			GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
			GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
			GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
			GameObject.Find("water-fall-sound (2)").GetComponent<AudioSource>().Play();
			this.wheelBtn3.GetComponent<Animator>().enabled = false;
			this.wheelBtn3.transform.DORotate(new Vector3(0f, 0f, 90f), 0.3f, RotateMode.Fast);
			GameObject.Find("waterfall3").transform.DOScaleY(2f, 0.5f).OnComplete(delegate()
			{
				GameObject.Find("water-layer").transform.DOScale(new Vector3(1f, 1f, 1f), 3f).OnComplete(delegate()
				{
					this.wheelBtn3.GetComponent<Animator>().enabled = true;
					// The front layer is grown to full size here; its position is the drop target
					// tested in onTouchMoved.
					GameObject.Find("water-layer-front").transform.DOScale(new Vector3(1f, 1f, 1f), 3f);
				});
			});
		}
		// Turning wheel 3 off shows the hint hand and clears basketSelected and basketUsed, which
		// start true, so the basket becomes draggable only from this point.
		if (this.wheelBtn3.GetComponent<SpriteRenderer>().bounds.Contains(touchPosition) && this.wheel3Selected && this.wheelBtn3.GetComponent<Animator>().enabled)
		{
			GameObject.Find("Gud").transform.position = touchPosition;
			GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
			GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
			GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
			GameObject.Find("water-fall-sound (2)").GetComponent<AudioSource>().Stop();
			this.wheelBtn3.GetComponent<Animator>().enabled = false;
			GameObject.Find("waterfall3").transform.DOScaleY(0f, 0.3f);
			GameObject.Find("indication-hand").GetComponent<SpriteRenderer>().enabled = true;
			this.wheelBtn3.transform.DORotate(new Vector3(0f, 0f, 0f), 0.3f, RotateMode.Fast);
			this.basketSelected = false;
			this.basketUsed = false;
		}
		// The basket's position at press time is saved so a release before the drop can snap it
		// back.
		if (this.basket.GetComponent<SpriteRenderer>().bounds.Contains(touchPosition) && !this.basketUsed)
		{
			this.basketSelected = true;
			GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
			GameObject.Find("indication-hand").transform.position = new Vector3(-0.11f, -0.66f, 0f);
			this.savedPosition = this.basket.transform.position;
		}
		// isCleaningProcessStart starts true and is cleared only when the cart has left, so wheel
		// 4 works once per cycle.
		if (this.wheelBtn4.GetComponent<SpriteRenderer>().bounds.Contains(touchPosition) && !this.isCleaningProcessStart)
		{
			this.isCleaningProcessStart = true;
			this.isWheelBtnOn = false;
			this.wheelBtn4.transform.DOScale(new Vector3(0.5f, 1f, 0f), 0.1f);
			GameObject.Find("standWheel").transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f);
			GameObject.Find("Gud").transform.position = touchPosition;
			GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
			GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
			// A loop count of -1 makes the duster rock forever, until it is killed when scrubbing
			// ends.
			GameObject.Find("duster").transform.DORotate(new Vector3(0f, 0f, 70f), 0.3f, RotateMode.Fast).SetLoops(-1);
			GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
			GameObject.Find("brush machineSound").GetComponent<AudioSource>().Play();
			this.wheelBtn4.GetComponent<Animator>().enabled = false;
			// The stand travels between x 2.6 and 5.93 in eight 3-second legs, 24 seconds in all,
			// before the final move out to x 8.
			GameObject.Find("stand").transform.DOMoveX(2.6f, 3f, false).OnComplete(delegate()
			{
				GameObject.Find("bubbles_particals (1)").GetComponent<ParticleSystem>().Play();
				GameObject.Find("stand").transform.DOMoveX(5.93f, 3f, false).OnComplete(delegate()
				{
					GameObject.Find("stand").transform.DOMoveX(2.6f, 3f, false).OnComplete(delegate()
					{
						GameObject.Find("stand").transform.DOMoveX(5.93f, 3f, false).OnComplete(delegate()
						{
							GameObject.Find("stand").transform.DOMoveX(2.6f, 3f, false).OnComplete(delegate()
							{
								GameObject.Find("stand").transform.DOMoveX(5.93f, 3f, false).OnComplete(delegate()
								{
									GameObject.Find("stand").transform.DOMoveX(2.6f, 3f, false).OnComplete(delegate()
									{
										GameObject.Find("stand").transform.DOMoveX(5.93f, 3f, false).OnComplete(delegate()
										{
											GameObject.Find("brush machineSound").GetComponent<AudioSource>().Stop();
											GameObject.Find("stand").transform.DOMoveX(8f, 3f, false);
											// The next button appears when the final move starts,
											// not when it ends.
											this.btnNext.GetComponent<SpriteRenderer>().enabled = true;
											GameObject.Find("bubbles_particals (1)").GetComponent<ParticleSystem>().Stop();
											// Kills the endlessly looping duster rotation started
											// above.
											GameObject.Find("duster").transform.DOKill();
										});
									});
								});
							});
						});
					});
				});
			});
		}
		// The next button ignores taps while its renderer is hidden; the scene change happens 1.5
		// seconds after the tap.
		if (this.btnNext.GetComponent<SpriteRenderer>().bounds.Contains(touchPosition) && this.btnNext.GetComponent<SpriteRenderer>().enabled)
		{
			GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
			Invoke("goToNextScene", 1.5f);
			GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
		}
		return true;
	}

	/// <summary>
	/// Called every frame while the button is held, not only when the pointer actually moves.
	/// </summary>
	private void onTouchMoved()
	{
		Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		touchPosition.z = 0f;
		// basketSelected is set only by a press on the basket, and basketUsed blocks everything
		// once the drop has happened.
		if (this.basketSelected && !this.basketUsed)
		{
			this.basket.transform.position = touchPosition;
			// The drop is detected when the basket's sprite bounds contain the front water layer's
			// pivot point, not when the two sprites merely overlap.
			if (this.basket.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("water-layer-front").transform.position))
			{
				// Set before the animation so later frames, the release handler and new presses on
				// the basket no longer act on it.
				this.basketUsed = true;
				GameObject.Find("indication-hand").GetComponent<SpriteRenderer>().enabled = false;
				// Snaps the basket to a fixed pouring spot so the tilt looks the same wherever it
				// was dropped.
				this.basket.transform.position = new Vector3(-1.39f, -0.36f, 0f);
				this.basket.transform.DORotate(new Vector3(0f, 0f, -60f), 0.5f, RotateMode.Fast).OnComplete(delegate()
				{
					GameObject.Find("seed_droping-sound").GetComponent<AudioSource>().Play();
					// p1 to p8 all fly to the same local point with delays from 0 to 1.5 seconds;
					// p8 starts last and finishes at 2.2 seconds, which triggers the next step.
					GameObject.Find("p1").transform.DOLocalMove(new Vector3(3.01f, 0.45f, 0f), 0.7f, false).OnComplete(delegate()
					{
						GameObject.Find("bubbles_particals").GetComponent<ParticleSystem>().Play();
					});
					GameObject.Find("p2").transform.DOLocalMove(new Vector3(3.01f, 0.45f, 0f), 0.7f, false).SetDelay(0.2f);
					GameObject.Find("p3").transform.DOLocalMove(new Vector3(3.01f, 0.45f, 0f), 0.7f, false).SetDelay(0.4f);
					GameObject.Find("p4").transform.DOLocalMove(new Vector3(3.01f, 0.45f, 0f), 0.7f, false).SetDelay(0.6f);
					GameObject.Find("p5").transform.DOLocalMove(new Vector3(3.01f, 0.45f, 0f), 0.7f, false).SetDelay(0.7f);
					GameObject.Find("p6").transform.DOLocalMove(new Vector3(3.01f, 0.45f, 0f), 0.7f, false).SetDelay(1f);
					GameObject.Find("p7").transform.DOLocalMove(new Vector3(3.01f, 0.45f, 0f), 0.7f, false).SetDelay(1.3f);
					GameObject.Find("p8").transform.DOLocalMove(new Vector3(3.01f, 0.45f, 0f), 0.7f, false).SetDelay(1.5f).OnComplete(delegate()
					{
						// Reparenting the items to the tub makes them follow the tub's transform
						// from now on.
						GameObject.Find("p1").transform.parent = GameObject.Find("tub").transform;
						GameObject.Find("p2").transform.parent = GameObject.Find("tub").transform;
						GameObject.Find("p3").transform.parent = GameObject.Find("tub").transform;
						GameObject.Find("p4").transform.parent = GameObject.Find("tub").transform;
						GameObject.Find("p5").transform.parent = GameObject.Find("tub").transform;
						GameObject.Find("p6").transform.parent = GameObject.Find("tub").transform;
						GameObject.Find("p7").transform.parent = GameObject.Find("tub").transform;
						GameObject.Find("p8").transform.parent = GameObject.Find("tub").transform;
						GameObject.Find("seed_droping-sound").GetComponent<AudioSource>().Stop();
						GameObject.Find("potatto-layer").transform.DOLocalMove(new Vector3(0.1246028f, 0.86f, 0f), 3f, false);
						this.basket.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f, RotateMode.Fast).OnComplete(delegate()
						{
							GameObject.Find("bubbles_particals").GetComponent<ParticleSystem>().Stop();
							GameObject.Find("Gud (1)").GetComponent<ParticleSystem>().Play();
							GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
							this.basket.transform.DOMove(new Vector3(-3.53f, 0.3689217f, 0f), 0.5f, false).OnComplete(delegate()
							{
								// The basket is parented to the cart so it leaves the screen with
								// it.
								this.basket.transform.parent = GameObject.Find("cart").transform;
								GameObject.Find("cart").transform.DOMoveX(-7.48f, 1f, false).OnComplete(delegate()
								{
									// Restarts the stand wheel spin and unlocks wheel 4 for the
									// scrubbing step.
									this.isWheelBtnOn = true;
									this.isCleaningProcessStart = false;
									this.isCleaningProcessEnd = false;
								});
							});
						});
					});
				});
			}
		}
	}

	/// <summary>
	/// A release before the drop puts the basket back where the press began and returns the hint
	/// hand to its starting spot.
	/// </summary>
	private void onTouchEnded()
	{
		Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		touchPosition.z = 0f;
		if (this.basketSelected && !this.basketUsed)
		{
			this.basketSelected = false;
			this.basket.transform.position = this.savedPosition;
			GameObject.Find("indication-hand").transform.position = new Vector3(-2.04f, 1.12f, 0f);
		}
	}

	/// <summary>
	/// True between a press and its release; drives the per-frame onTouchMoved call.
	/// </summary>
	private bool isMouseDown;

	/// <summary>
	/// Wheel targets are assigned in the Inspector; their Animator enabled state also acts as an
	/// unlock and ready flag.
	/// </summary>
	public GameObject wheelBtn1;

	public GameObject wheelBtn2;

	public GameObject wheelBtn3;

	public GameObject basket;

	public GameObject wheelBtn4;

	public GameObject btnNext;

	/// <summary>
	/// Starts true, but the basketUsed check keeps the basket locked until wheel 3 is turned off.
	/// </summary>
	private bool basketSelected = true;

	/// <summary>
	/// Starts true so the basket cannot be dragged before the water steps are done.
	/// </summary>
	private bool basketUsed = true;

	private bool wheel1Selected;

	private bool wheel2Selected;

	private bool wheel3Selected;

	/// <summary>
	/// While true, Update spins standWheel every frame.
	/// </summary>
	private bool isWheelBtnOn;

	/// <summary>
	/// Starts true to lock wheel 4 until the cart callback clears it.
	/// </summary>
	private bool isCleaningProcessStart = true;

	private bool isCleaningProcessEnd = true;

	/// <summary>
	/// Basket position captured on press, restored on an early release.
	/// </summary>
	private Vector3 savedPosition;
}
