/*
 * Puts the background behind the scene at depth 100 and stretches it to fill the screen.
 */
using UnityEngine;

public class Background : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.position = new Vector3 (0, 0, 100);
		// On a 1024×2048 screen, both axes scale by 2 × CameraScale.
		transform.localScale = new Vector3 (Screen.width / 512f * GameCore.CameraScale,
					Screen.height / 1024f * GameCore.CameraScale, 1f);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
