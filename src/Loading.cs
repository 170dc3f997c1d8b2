/*
 * Loads Constants.scenetoload asynchronously while spinning an icon and showing progress as a bar
 * fill and a rounded percentage; 0.45 shows 45%.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Loading : MonoBehaviour
{
    public Transform loadingIconCircle;
    public Image loadingBar;
    public Text loadingProgress;
    private AsyncOperation async;

    void Start()
    {
        // The coroutine runs up to its first yield inside StartCoroutine, so async is already set
        // when Update first reads it.
        StartCoroutine("LoadLevel");
    }

    void Update()
    {
        loadingIconCircle.Rotate(0, 0, -1);
       loadingBar.fillAmount = async.progress;
	   loadingProgress.text = string.Format("{0:N0}%", (async.progress * 100));
    }

    IEnumerator LoadLevel()
    {
        async = Application.LoadLevelAsync(Constants.scenetoload);
        yield return async;
    }
}
