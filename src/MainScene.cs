using UnityEngine;
using DG.Tweening;


public class MainScene : MonoBehaviour {

	bool isMouseDown;
	public GameObject playButton;
	public GameObject btnRateUs;
	public GameObject btnMoreFun;


	// Use this for initialization
	void Start () {
		Camera.main.aspect = 1.5f;

		#if UNITY_ANDROID
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TOP_CENTER);
		#elif UNITY_IOS
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TOP_CENTER);
		#endif

		DontDestroyOnLoad (GameObject.Find ("bgSound"));

		GameObject.Find ("title").transform.DOJump (new Vector3(0.45f,1.03f,0),0.5f,1,2f).SetLoops(-1);

		GameObject.Find ("cloud1").transform.DOMoveX (6.17f, 30).SetDelay(3).SetLoops(-1);
		GameObject.Find ("cloud2").transform.DOMoveX (6.17f, 40).SetDelay(6).SetLoops(-1);
		GameObject.Find ("cloud3").transform.DOMoveX (6.17f, 50).SetDelay(9).SetLoops(-1);

	}
	
	// Update is called once per frame
	void Update () {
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
		Bounds shapeBounds=playButton.GetComponent<SpriteRenderer> ().bounds;

		if (shapeBounds.Contains (wp)) {
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("Liberate_02 Butterfly").transform.position=wp;
			GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
			Invoke ("goToNextScene", 1.5f);
		}

		Bounds shapeBounds1=btnRateUs.GetComponent<SpriteRenderer> ().bounds;
		if (shapeBounds1.Contains (wp)) {
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("Liberate_02 Butterfly").transform.position=wp;
			GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
			Invoke ("stopParticles", 0.5f);
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.funapp&hl=en");
		}

		if (btnMoreFun.GetComponent<SpriteRenderer> ().bounds.Contains (wp)) {
			GameObject.Find ("clickSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("Liberate_02 Butterfly").transform.position=wp;
			GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Play ();
			Invoke ("stopParticles", 0.5f);
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
		}

		return true;
	}

	void goToNextScene(){
		LoadingScene.SceneNumber = 1;
		UnityEngine.SceneManagement.SceneManager.LoadScene ("LoadingScene", UnityEngine.SceneManagement.LoadSceneMode.Single);
	}

	void stopParticles(){
		GameObject.Find ("Liberate_02 Butterfly").GetComponent<ParticleSystem> ().Stop ();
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

	}

}
