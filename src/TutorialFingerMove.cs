/*
 * On start, bobs this object's local y between its starting value and position.y endlessly, with
 * sine easing.
 */
using UnityEngine;

public class TutorialFingerMove : MonoBehaviour {

	/// <summary>
	/// Only the y component is read.
	/// </summary>
	public Vector3 position;
	public float Time;
	void Start () {
		iTween.MoveTo (gameObject, 
		               iTween.Hash (
			"y", position.y,
			"islocal", true,
			"time", Time,
			"looptype", iTween.LoopType.pingPong,
			"easetype", iTween.EaseType.easeInOutSine));
	}
}
