/*
 * Scales and fades a UI element by its horizontal screen position. It is largest and most opaque
 * at the screen center and shrinks and fades toward either edge, within the min and max factors.
 */
using UnityEngine;
using UnityEngine.UI;

public class Magnifier : MonoBehaviour 
{

		public Camera cam;
		private float percentage;
		public bool CenterScaling;
		public float maxScaleFactor = 1.8f;
		public float minScaleFactor = 1.0f;
		private float scale;
		public bool TransparencyEffect = true;
		public float maxTransparencyFactor = 1f;
		public float minTransparencyFactor = 0.2f;
		private float transparency; 

		void Start () 
		{
	
		}
	
	// Update is called once per frame
	void Update () 
	{
			if(cam.WorldToScreenPoint(transform.position).x >= Screen.width/2)
			{
			// On a 1000-pixel-wide screen, x = 750 gives a percentage of 50, a scale of 1.8 - 0.9
			// = 0.9 clamped up to 1.0, and a transparency of 0.5. At x = 500 the result is 1.8 and
			// 1.0.
			percentage = ((cam.WorldToScreenPoint(transform.position).x * 100) / (Screen.width/2)-100);
			scale = maxScaleFactor - (percentage/100 * maxScaleFactor);
			transparency = maxTransparencyFactor - (percentage/100 * maxTransparencyFactor);
			}

			else if(cam.WorldToScreenPoint(transform.position).x < Screen.width/2)
			{
			percentage = ((cam.WorldToScreenPoint(transform.position).x * 100) / (Screen.width/2));
			scale = percentage/100 * maxScaleFactor;
			transparency = percentage/100 * maxTransparencyFactor;
			}

			scale = Mathf.Clamp(scale,minScaleFactor,maxScaleFactor);
			transparency = Mathf.Clamp(transparency,minTransparencyFactor,maxTransparencyFactor);

			if(CenterScaling)
			transform.localScale = new Vector3(scale,scale,scale);

			if(TransparencyEffect)
			transform.GetComponent<Image>().color = new Color(1,1,1,transparency);
	}
}
