/*
 * Shows tutorial instructions one at a time. Start hides them all and shows the first. Each
 * nextTutorial call advances to the next one, and after the last it destroys this manager and
 * turns future tutorials off.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialManager : MonoBehaviour {

	public List<GameObject> Instructions;
	private int next;

	void Start () {

		next = 0;
		foreach (GameObject instruction in Instructions) {
			instruction.SetActive (false);
		}

		// An empty Instructions list makes this index throw.
		Instructions [next].SetActive (true);
	}

	public void nextTutorial()
	{
		Instructions [next].SetActive (false);
		next++;
		if (next == Instructions.Count) {
			Destroy (gameObject);
			PlayerPrefsManager.SetCanShowTutorial(false);
		} else {
			Instructions [next].SetActive (true);
		}
	}

}
