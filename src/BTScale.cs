/*
 * Each frame sizes this RectTransform to realwidth by realheight, scaled uniformly against a 1032
 * by 600 reference size of its parent.
 */
using UnityEngine;

public class BTScale : MonoBehaviour {
	public RectTransform parentsize;
	public float realwidth;
	public float realheight;

	// Update is called once per frame
	void Update ()
	{
		float scale_width = parentsize.rect.width/1032;
		float scale_height = parentsize.rect.height/600;

		float scale = 0;
		// The smaller ratio wins. A 2064 by 900 parent gives 2 and 1.5, so the scale is 1.5.
		if(scale_width < scale_height)
		{
			scale = scale_width;
		} 
		else 
		{

			scale = scale_height;
		}

		this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(realwidth*scale,realheight*scale);
	}
}
