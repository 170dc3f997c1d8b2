/*
 * On start, scales this object between its starting scale and size endlessly, taking time seconds
 * per pass with sine easing.
 */
using UnityEngine;

public class Tween_Scale : MonoBehaviour {

	public Vector3 size;
	public float time;
	void Start () {
		iTween.ScaleTo (gameObject, 
		                iTween.Hash (
			"x", size.x,
			"y", size.y,
			"z", size.z,
			"time", time,
			"looptype", iTween.LoopType.pingPong,
			"easetype", iTween.EaseType.easeInOutSine));
	}
}
