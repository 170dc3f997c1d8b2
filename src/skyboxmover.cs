/*
 * Spins whichever skybox is current by setting its _Rotation to elapsed time times speed each
 * frame.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class skyboxmover : MonoBehaviour
{
    public float speed=1;

    void Start()
    {
        
    }

    void Update()
    {

        RenderSettings.skybox.SetFloat("_Rotation", Time.time * speed);
        
        
    }
}
