/*
 * Flashes an Image by tweening its alpha with a ping-pong iTween for one second, then hides it.
 * StartBlink caches the Image, so it must run before StopBlink or updateFromValue.
 */
using UnityEngine;
using UnityEngine.UI;

public class bloodPingPong : MonoBehaviour
{
    public float fromValue;
    private Image im;
    public static bloodPingPong instance = null;

   

    void Awake() {
       instance = this;
    }

    public void StartBlink() {
        im = GetComponent<Image>();

        Color c = im.color;
        c.a = 255;
        im.color = c;
        try {
            // Throws when no iTween is attached; the catch then creates the looping tween, and
            // later calls resume it.
            GetComponent<iTween>().isRunning = true;
        } catch { 
            iTween.ValueTo(this.gameObject, iTween.Hash("from", 1f, "to", 0.0f, "time", 0.5f, "onupdate", "updateFromValue",
                "easetype", iTween.EaseType.linear, "onupdatetarget", this.gameObject, "looptype", iTween.LoopType.pingPong));
        }
        Invoke("StopBlink", 1.0f);
    }
    public void StopBlink() {
        try {
            // Any exception here, such as no tween yet, is swallowed and the image stays visible.
            GetComponent<iTween>().isRunning = false;
            Color c = im.color;
            c.a = 0;
            im.color = c;
        } catch {
        
        }
    }

    private void updateFromValue(float newValue)
    {
        // Called by the tween on every update; the value becomes the image's alpha.
        fromValue = newValue;
        Color c = im.color;
        c.a = newValue;
        im.color = c;
    }
}
