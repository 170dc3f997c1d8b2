/*
 * Flashes two lights. Update sets both to intensity 0 while Number is 1 and to 1.5 while it is 2,
 * and starts coroutines that flip Number after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class LightsOn : MonoBehaviour 
{

    public GameObject light1;
    public GameObject light2;
    public float Number = 1f;

	// Use this for initialization
	void Start () 
    {

        Number = 1f;
        light1.GetComponent<Light>().intensity = 0f;
        light2.GetComponent<Light>().intensity = 0f;
	
	}
	
	// Update is called once per frame
	void Update () 
    {

        if (Number == 1)
        {
            light1.GetComponent<Light>().intensity = 0f;
            light2.GetComponent<Light>().intensity = 0f;
            // A coroutine is started on every frame that Number stays 1, and each one sets Number
            // to 2 when it ends.
            StartCoroutine(waitforon());
        }

        if (Number == 2)
        {
            light1.GetComponent<Light>().intensity = 1.5f;
            light2.GetComponent<Light>().intensity = 1.5f;
            StartCoroutine(waitforoff());
        }

	
	}

    IEnumerator waitforon()
    {
        yield return new WaitForSeconds(0.2f);
        Number = 2f;
    }
    IEnumerator waitforoff()
    {
        yield return new WaitForSeconds(0.2f);
        Number = 1f;
    }
}
