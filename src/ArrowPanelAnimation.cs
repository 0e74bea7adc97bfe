/*
 * Scrolls one material's texture offset along a single axis, recomputing the offset each physics
 * step from elapsed time times AnimationSpeed.
 */
using UnityEngine;

public class ArrowPanelAnimation : MonoBehaviour 
{
	public  bool StartAnimation = true;
	public  float AnimationSpeed= 1f;
	public bool ToLeft;
	public bool backward;
	public bool front;
	public float offset;
	public int indexValue;
	
	void FixedUpdate () 
	{
		if (!StartAnimation)
			return;
		// Derived from Time.time rather than accumulated, so speed 1 at 4 seconds gives offset 4,
		// and a negative flag just flips the sign.
		offset = Time.time * AnimationSpeed;
		
		if(front)
		{
			if(backward)
				offset*=-1f;
			
			GetComponent<Renderer>().materials[indexValue].mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, offset);
			
			if(offset >= 10 || offset <= -10)
			{
				offset = 0;
			}
		}
		else{
			
			
			if(ToLeft)
			offset*=-1f;
			
			
			GetComponent<Renderer>().materials[indexValue].mainTextureOffset = new Vector2(offset, GetComponent<Renderer>().material.mainTextureOffset.y);
			
			if(offset >= 10 || offset <= -10)
			{
				offset = 0;
			}
		}
	}
}
