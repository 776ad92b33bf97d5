// Stand-in for the iTween kit: MoveTo, ScaleTo and RotateTo move their target over "time" seconds after
// "delay" (linear whatever the ease type), then send "oncomplete" to "oncompletetarget".
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart,
        easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine,
        easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc,
        linear, spring, easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack,
        easeInElastic, easeOutElastic, easeInOutElastic, punch
    }

    string _kind;
    Hashtable _args;
    Vector3 _from, _to;
    float _delay, _duration, _elapsed;
    bool _local, _running;

    /// <summary>Makes the argument table; its keys are read without regard to case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable(System.StringComparer.OrdinalIgnoreCase);
        // An odd last argument is dropped here; iTween's own Hash logs an error and returns null
        // when it is given an odd number of arguments.
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotation", args); }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween._kind = kind;
        tween._args = new Hashtable(args, System.StringComparer.OrdinalIgnoreCase);
        tween._delay = Number(tween._args["delay"], 0);
        // Only "time" sets the length here; a "speed" argument, which iTween itself turns into a
        // time, is ignored, and so is "looptype".
        tween._duration = Number(tween._args["time"], 1);
        tween._local = tween._args["islocal"] is bool && (bool)tween._args["islocal"];
    }

    static float Number(object value, float fallback) { return value == null ? fallback : System.Convert.ToSingle(value); }

    void Update()
    {
        if (_kind == null) return;
        if (!_running)
        {
            _delay -= Time.deltaTime;
            if (_delay > 0) return;
            _running = true;
            _from = Current();
            object to = _args[_kind];
            _to = to is Transform ? Read((Transform)to) : (Vector3)to;
            if (_kind == "rotation") _to = Nearest(_from, _to);
        }
        _elapsed += Time.deltaTime;
        float t = _duration <= 0 ? 1 : Mathf.Clamp01(_elapsed / _duration);
        Apply(_from + (_to - _from) * t);
        if (t < 1) return;
        _kind = null;
        Destroy(this);
        string complete = _args["oncomplete"] as string;
        if (complete == null) return;
        GameObject receiver = _args["oncompletetarget"] as GameObject ?? gameObject;
        if (_args.ContainsKey("oncompleteparams")) receiver.SendMessage(complete, _args["oncompleteparams"]);
        else receiver.SendMessage(complete);
    }

    static Vector3 Nearest(Vector3 from, Vector3 to)
    {
        return new Vector3(from.x + Mathf.DeltaAngle(from.x, to.x), from.y + Mathf.DeltaAngle(from.y, to.y), from.z + Mathf.DeltaAngle(from.z, to.z));
    }

    Vector3 Read(Transform t)
    {
        if (_kind == "scale") return t.localScale;
        if (_kind == "rotation") return _local ? t.localEulerAngles : t.eulerAngles;
        return _local ? t.localPosition : t.position;
    }

    Vector3 Current() { return Read(transform); }

    void Apply(Vector3 v)
    {
        if (_kind == "scale") transform.localScale = v;
        else if (_kind == "rotation") { if (_local) transform.localEulerAngles = v; else transform.eulerAngles = v; }
        else if (_local) transform.localPosition = v;
        else transform.position = v;
    }
}
