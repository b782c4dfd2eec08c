/*
 * Title screen that waits for Jump. When Jump is pressed it shows poststring, and on the next
 * frame it starts loading "fpscene". Escape quits while it waits.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleScript : MonoBehaviour {
	public Text t;

	[Multiline]
	public string poststring;
	private bool done;
	private bool loading;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		if (done){
            // Starts the async load only once, even though done stays true on every later frame.
            if (!loading)
            {
                Application.LoadLevelAsync("fpscene");
                loading = true;
            }
		}else{
			if (Input.GetButtonDown("Jump")){
				done = true;
				t.text = poststring;
			}else{
				if (Input.GetKeyDown("escape")){
					Application.Quit();
				}
			}
		}
	}
}
