using UnityEngine;

public class MainMenuListner : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
      
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}


    public void DemoScene()
    {
        // Loads by build index 1, so it depends on the scene order in the build settings.
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
    }

}
