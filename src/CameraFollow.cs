using UnityEngine;

public class CameraFollow : MonoBehaviour {
	public Vector3 offset;
	public Vector3 forward;
	
	public bool relative;

	public GameObject target;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Causes camera to follow the target as the target moves
		if (relative){
			transform.position = target.transform.position + target.transform.TransformVector(offset);
			transform.forward = target.transform.TransformVector(forward);
		}else{
			transform.position = target.transform.position + offset;
			transform.forward = forward;
		}
	}
}
