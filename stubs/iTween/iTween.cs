// Stand-in for the iTween animation library: a component that tweens a position, a scale or a
// value frame by frame. Loop "none" stops at the target and removes itself; "pingPong" goes back
// and forth; "onupdate" sends the value to its target by name.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Launch adds a component per call, and each Update eases from the start to the target over "time"
/// seconds and applies the value. Unlike iTween, which falls back to easeOutExpo, a tween given no
/// "easetype" eases here as easeInOutSine.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum LoopType { none, pingPong }
    public enum EaseType { linear, spring, easeInOutSine }

    public bool isRunning = true;
    string kind;
    Hashtable args;
    Vector3 from, to;
    float time, elapsed;
    bool backwards;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
    public static void ValueTo(GameObject target, Hashtable args) => Launch(target, "value", args);

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.time = Number(args, "time", 1);
        tween.from = kind == "value" ? new Vector3(Number(args, "from", 0), 0) : tween.Current();
        tween.to = kind == "value" ? new Vector3(Number(args, "to", 0), 0)
            : new Vector3(Number(args, "x", tween.from.x), Number(args, "y", tween.from.y), Number(args, "z", tween.from.z));
    }

    static float Number(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    T Option<T>(string key, T otherwise) where T : struct, Enum => args.ContainsKey(key) ? Enum.Parse<T>(args[key].ToString()) : otherwise;

    bool Local => args["islocal"] is true;

    Vector3 Current() => kind == "scale" ? transform.localScale : Local ? transform.localPosition : transform.position;

    void Update()
    {
        if (!isRunning) return;
        elapsed += Time.deltaTime;
        float t = Math.Min(elapsed / time, 1);
        float eased = Ease(Option("easetype", EaseType.easeInOutSine), t);
        Apply(backwards ? Vector3.Lerp(to, from, eased) : Vector3.Lerp(from, to, eased));
        if (t < 1) return;
        var loop = Option("looptype", LoopType.none);
        if (loop == LoopType.none) Destroy(this);
        elapsed = 0;
        if (loop == LoopType.pingPong) backwards = !backwards;
    }

    static float Ease(EaseType ease, float t) => ease switch
    {
        EaseType.linear => t,
        // Overshoots the target and settles on it.
        EaseType.spring => 1 - (1 - t) * (1 - t) * (float)Math.Cos(3 * Math.PI * t),
        _ => (float)(1 - Math.Cos(Math.PI * t)) / 2,
    };

    void Apply(Vector3 value)
    {
        if (kind == "value")
        {
            if (args.ContainsKey("onupdate")) ((args["onupdatetarget"] as GameObject) ?? gameObject).SendMessage((string)args["onupdate"], value.x);
        }
        else if (kind == "scale") transform.localScale = value;
        else if (Local) transform.localPosition = value;
        else transform.position = value;
    }
}
