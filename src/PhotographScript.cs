using UnityEngine;
using UnityEngine.UI;

public class PhotographScript : MonoBehaviour {

	private int photocount;
	public AudioClip sound;
	public Text t;
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		// Application.Quit does nothing in the editor, so Escape quits only a built player.
		if (Input.GetKeyDown("escape")){
			Application.Quit();
		}
	}
}
