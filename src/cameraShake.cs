/*
 * Jitters the camera by a random offset within shakeamount each frame while shake time remains,
 * then puts it back at the position recorded in Start.
 */
using UnityEngine;

public class cameraShake : MonoBehaviour {

	public float shake;
	public float shakeamount;
	bool isShaking = false;
	Vector3 startPos;
	// Use this for initialization
	void Start () {
		startPos = transform.position;
		isShaking = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(shake >= 0){
			Vector2 offset = Random.insideUnitCircle * shakeamount;
			// Offsets add up from frame to frame, which is why the position is restored at the
			// end.
			transform.position = new Vector3(transform.position.x + offset.x, transform.position.y+ offset.y,transform.position.z);
			shake -= Time.deltaTime;
		}
		else if(isShaking){
			if(transform.position != startPos){
				transform.position = startPos;
			}
			isShaking = false;
		}
	}
	public void shakeCamera(float shakePwr, float shakeDur){
		isShaking = true;
		shakeamount = shakePwr;
		shake = shakeDur;
	}
}
