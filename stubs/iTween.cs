// Stand-in for iTween: Hash, MoveTo and ScaleTo (keys position, x, y, scale, time, easetype,
// onComplete). The object moves over the given time (game time), and onComplete is sent to it
// when the tween ends.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutCubic }

    Vector3 from, to;
    bool scale;
    float duration, elapsed;
    EaseType ease;
    string onComplete;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[((string)args[i]).ToLowerInvariant()] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 to = target.transform.position;
        if (args.ContainsKey("position")) to = (Vector3)args["position"];
        if (args.ContainsKey("x")) to.x = System.Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) to.y = System.Convert.ToSingle(args["y"]);
        Launch(target, args, target.transform.position, to, false);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, target.transform.localScale, (Vector3)args["scale"], true);
    }

    static void Launch(GameObject target, Hashtable args, Vector3 from, Vector3 to, bool scale)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = from;
        tween.to = to;
        tween.scale = scale;
        tween.duration = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
        // With no easetype this stub eases linearly, while iTween defaults to easeOutExpo; the
        // stub's EaseType also knows only linear and easeOutCubic.
        tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
        tween.onComplete = args.ContainsKey("oncomplete") ? (string)args["oncomplete"] : null;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration <= 0 ? 1 : System.Math.Min(1f, elapsed / duration);
        if (ease == EaseType.easeOutCubic) t = (t - 1) * (t - 1) * (t - 1) + 1;
        Vector3 v = Vector3.Lerp(from, to, t);
        if (scale) transform.localScale = v;
        else transform.position = v;
        if (elapsed < duration) return;
        Destroy(this);
        if (onComplete != null) gameObject.SendMessage(onComplete);
    }
}
