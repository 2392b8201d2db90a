using UnityEngine;

/// <summary>
/// Scrolls a belt stripe to the right while the component is enabled, by the same step per frame
/// as the railings of Scene4 and Scene5.
/// </summary>
public class cloudMove : MonoBehaviour {

	float speed = 0.02f;

	void Update () {
		transform.position = new Vector3 (transform.position.x + speed, transform.position.y, transform.position.z);
	}
}
