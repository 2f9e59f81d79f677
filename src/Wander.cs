/*
 * Moves a splat under physics once it gets TurnOn. Each frame it rescales the body's velocity to a
 * speed that rises with the score, and every 60 frames it turns the z rotation by up to 50 degrees
 * either way.
 */
using System;
using UnityEngine;

public class wander : MonoBehaviour {

	public float moveSpeed = 0.5f;
	public float rotSpeed = 90f;
	public Camera sourceCam;
	public float slowDist;
	public float stopDist;
	int ctrMax = 60;
	bool On;
    public Transform moveTarget;
    public GameObject wanderObj;
    
    Vector3 destVect;
	Quaternion destRot;
	int wanderCtr;
    public Rigidbody2D rigid;

    void Start () {
		wanderObj = this.gameObject;
		// Starting the counter at ctrMax makes the first active frame turn at once.
		this.wanderCtr = this.ctrMax;
        moveSpeed = 0.4f;
        rigid = GetComponent<Rigidbody2D>();
    }

    void TurnOn()
    {
        On = true;
        // The push gives the body a nonzero velocity; a zero velocity would stay zero when
        // normalized in Update.
        rigid.AddForce(new Vector2(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)));
    }
    void TurnOff()
    {
        On = false;
    }
    void Update () {
        if (On == true)
        {
            if (this.wanderCtr == this.ctrMax)
            {
                this.wanderCtr = 0;
                float randomZsum = this.transform.eulerAngles.z + UnityEngine.Random.Range(-50f, +50f);
                this.wanderObj.transform.eulerAngles = new Vector3(0, 0, randomZsum);
            }
            if (score.currentscore >= 30)
            {
                moveSpeed = 0.8f;
            }
            if (score.currentscore >= 50)
            {
                moveSpeed = 1f;
            }
            rigid.velocity = moveSpeed * rigid.velocity.normalized;
            this.wanderCtr++;
        }
    }
}
