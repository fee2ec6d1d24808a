using UnityEngine;

/// <summary>
/// Boot scene that loads MainGameScene by name on start. That scene must be in the build settings.
/// </summary>
public class ZeroScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Application.LoadLevel ("MainGameScene");
	}

	private void LoadMainScene() {
	}

	// Update is called once per frame
	void Update () {
	
	}
}
