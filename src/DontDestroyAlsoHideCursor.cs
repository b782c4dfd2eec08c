using UnityEngine;

public class DontDestroyAlsoHideCursor : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		// This is set every frame so the cursor stays hidden across scene loads.
		Cursor.visible = false;
	}
}
