// Replacement for iTween, which no package serves, written from this game's calls: Init, Hash and
// MoveTo with "position", "time" and "easetype". MoveTo adds a tween to the object that moves it
// to the position over that time and then removes itself.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutQuad }

    Vector3 from, to;
    float time, elapsed;
    EaseType easetype;

    public static void Init(GameObject target) { }

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (var i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = (Vector3)args["position"];
        tween.time = (float)args["time"];
        tween.easetype = (EaseType)args["easetype"];
    }

    public void Update()
    {
        elapsed += Time.deltaTime;
        var t = Mathf.Min(elapsed / time, 1);
        if (easetype == EaseType.easeOutQuad)
            t = 1 - (1 - t) * (1 - t);
        transform.position = from + (to - from) * t;
        if (elapsed >= time)
            Destroy(this);
    }
}
