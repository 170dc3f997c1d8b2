/*
 * Picks a random material from the list as the scene skybox once, in Awake, before any Start runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class skyboxchanger : MonoBehaviour
{
    public List<Material> skyboxes;
    void Awake() 
    {
        RenderSettings.skybox = skyboxes[Random.Range(0, skyboxes.Count)];
    }

	void Start()
    {    
	}

	void Update()
    {	
	}
}
