/*
 * Scrolls two path objects left in a leapfrog: the current target moves by speed each frame and
 * the other is pinned at a fixed offset from it. Once the target passes x 1300, the roles swap
 * based on the object's name.
 */
using UnityEngine;

public class LoopingPath : MonoBehaviour {
	private Vector3 offset; 
	public float speed = 0.5f;
	public GameObject path1;
	public GameObject path2;
	private GameObject targett;
	private GameObject follower;
	// Use this for initialization
	void Start () {
		offset = new Vector3 (speed, 0, 0);
		targett = path1;
		follower = path2;
	
	}
	
	// Update is called once per frame
	void Update () {
		targett.transform.position -= offset;
		follower.transform.position = targett.transform.position + new Vector3 (1660f, 1000, 1000);
		if (targett.transform.position.x< 1300) {
			if(targett.name=="Path1")
			{
				targett = path2;
				follower = path1;
			}
			else if(targett.name=="Path2")
			{
				targett = path1;
				follower= path2;
			}
				                                   
		
		}

		}
}
