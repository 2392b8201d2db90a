using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the loading screen for a moment, then loads the stage that SceneNumber names: 0 is the
/// main menu, n is Scene n. Callers set the number before they load this scene.
/// </summary>
public class LoadingScene : MonoBehaviour {

	public static int SceneNumber;

	void Start () {
		Camera.main.aspect = 1.5f;
		Invoke ("loadScene", 2f);
	}

	void loadScene () {
		if (SceneNumber == 0) {
			SceneManager.LoadScene ("MainScene", LoadSceneMode.Single);
		} else {
			SceneManager.LoadScene ("Scene" + SceneNumber, LoadSceneMode.Single);
		}
	}
}
