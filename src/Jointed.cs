/*
 * Makes this object follow a target transform every frame, keeping the offset captured at Start
 * unless a custom offset is set.
 */
using UnityEngine;

public class Jointed : MonoBehaviour {

	public Transform target;
	public bool position = true;
	public bool customOffset = false;
	public Vector3 offset;
	private bool rotation;
	private bool scale;

	// Use this for initialization
	void Start () {
		if(customOffset == false)
		{
			// The gap is measured once here, so later target moves carry this object along.
			offset = transform.position - target.position;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(position == true)
		{
			transform.position = target.position + offset;
		}
		if(rotation == true)
		{
			transform.rotation = target.rotation;
		}
		if(scale == true)
		{
			transform.localScale = target.localScale;
		}
	}
}
