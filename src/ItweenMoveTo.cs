/*
 * On start, slides this object's local x to xPostionToMove over time seconds, once, with spring
 * easing.
 */
using UnityEngine;

public class ItweenMoveTo : MonoBehaviour {

	public float xPostionToMove;
	public float time;
	void Start () {
		iTween.MoveTo (gameObject,
			iTween.Hash (
				"x", xPostionToMove,
				"islocal", true,
				"time", time,
				"looptype", "none",
				"easetype", "spring"));
	}
}
