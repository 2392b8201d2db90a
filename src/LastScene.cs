using UnityEngine;
using DG.Tweening;

public class LastScene : MonoBehaviour {
	
	bool isMouseDown;

	public GameObject btnBg;
	bool isBgBtnPressed;

	bool isBikeWheelMove;

	public GameObject btnHome;


	void Start () {
		
		Camera.main.aspect=1.5f;
		#if UNITY_ANDROID
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TOP_CENTER);
		#elif UNITY_IOS
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TOP_CENTER);
		#endif

		GameObject.Find ("arm2").transform.DORotate (new Vector3(0,0,39.26f), 0.3f).SetLoops(-1).OnPlay(()=>{startClapping();});

		GameObject.Find ("arm").transform.DORotate (new Vector3(0,0,-30.7f), 0.3f).SetLoops(-1);

		GameObject.Find ("boyHand1").transform.DORotate (new Vector3(0,0,52.7f), 0.3f).SetLoops(-1);

		GameObject.Find ("boyHand2").transform.DORotate (new Vector3(0,0,-53.5f), 0.3f).SetLoops(-1);

		GameObject.Find ("arm21").transform.DORotate (new Vector3(0,0,39.26f), 0.3f).SetLoops(-1);

		GameObject.Find ("arm1").transform.DORotate (new Vector3(0,0,-30.7f), 0.3f).SetLoops(-1);

		GameObject.Find ("boyHand11").transform.DORotate (new Vector3(0,0,52.7f), 0.3f).SetLoops(-1);

		GameObject.Find ("boyHand21").transform.DORotate (new Vector3(0,0,-53.5f), 0.3f).SetLoops(-1);

		GameObject.Find ("boyHand12").transform.DORotate (new Vector3(0,0,52.7f), 0.3f).SetLoops(-1);

		GameObject.Find ("boyHand22").transform.DORotate (new Vector3(0,0,-53.5f), 0.3f).SetLoops(-1);


	}

	void startClapping(){
		GameObject.Find ("single clap").GetComponent<AudioSource> ().Play ();
		Invoke ("stopClapping",0.3f);
	}

	void stopClapping(){
		GameObject.Find ("single clap").GetComponent<AudioSource> ().Stop ();
		Invoke ("startClapping",0.3f);
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			Destroy(GameObject.Find("bgSound"));
			Application.LoadLevel("MainScene");
		}

		if (isBgBtnPressed) {

			if (GameObject.Find ("background").transform.position.x > -19.54f) {
				GameObject.Find ("background").transform.position = new Vector3 (GameObject.Find ("background").transform.position.x - 0.07f, GameObject.Find ("background").transform.position.y, GameObject.Find ("background").transform.position.z);
			} else {
				GameObject.Find ("background").transform.position = new Vector3 (18.83f, -0.5346344f, 0);
				GameObject.Find ("background").transform.position = new Vector3 (GameObject.Find ("background").transform.position.x - 0.07f, GameObject.Find ("background").transform.position.y, GameObject.Find ("background").transform.position.z);
			}

		}

		if (isBikeWheelMove) {
			GameObject.Find ("tyer").transform.rotation = Quaternion.Euler (GameObject.Find ("tyer").transform.rotation.eulerAngles.x, GameObject.Find ("tyer").transform.rotation.eulerAngles.y, GameObject.Find ("tyer").transform.rotation.eulerAngles.z - 5);
			GameObject.Find ("tyer (1)").transform.rotation = Quaternion.Euler (GameObject.Find ("tyer (1)").transform.rotation.eulerAngles.x, GameObject.Find ("tyer (1)").transform.rotation.eulerAngles.y, GameObject.Find ("tyer (1)").transform.rotation.eulerAngles.z - 5);
		}

		if (Input.GetMouseButtonDown (0)) {
			isMouseDown = true;
			onTouchBegan ();
		}
		if (isMouseDown) {
			onTouchMoved ();
		}
		if (Input.GetMouseButtonUp (0)) {
			isMouseDown = false;
			onTouchEnded ();
		}

	}

	bool onTouchBegan()
	{
		Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		wp.z=0;

		Bounds shapeBounds=btnBg.GetComponent<SpriteRenderer> ().bounds;

		if (shapeBounds.Contains (wp)&&!isBgBtnPressed) {
			isBgBtnPressed = true;
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("bikeSound").GetComponent<AudioSource>().Play();
			isBikeWheelMove=true;
			btnBg.GetComponent<Animator> ().enabled = false;
		}

		if (btnHome.GetComponent<SpriteRenderer> ().bounds.Contains (wp)&&btnHome.GetComponent<SpriteRenderer> ().enabled) {
			GameObject.Find ("clickSound").GetComponent<AudioSource> ().Play ();
			Invoke ("goToNextScene", 1.5f);
			GameObject.Find ("sparkleSound").GetComponent<AudioSource> ().Play ();

		}

		return true;
	}

	void goToNextScene(){
		LoadingScene.SceneNumber = 0;
		Destroy (GameObject.Find("bgSound"));
		UnityEngine.SceneManagement.SceneManager.LoadScene ("LoadingScene", UnityEngine.SceneManagement.LoadSceneMode.Single);
	}


	void onTouchMoved()
	{
		Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		wp.z=0;
	}

	void onTouchEnded()
	{
		Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		wp.z=0;
		if (isBgBtnPressed) {
			isBgBtnPressed = false;
			isBikeWheelMove = false;
			btnBg.GetComponent<Animator> ().enabled = true;
			GameObject.Find ("bikeSound").GetComponent<AudioSource>().Stop();
		}

	}

}
