// Stand-in for iTween, a third-party tween library: a small own replacement written from this
// project's calls. Tweens are linear. CameraFadeAdd and CameraFadeFrom fade the screen, which is
// drawing: here they do nothing.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    Vector3 from;
    Vector3 to;
    Vector3 add;
    bool adding;
    float duration;
    float elapsed;

    /// <summary>
    /// Keys are read without regard to case.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    /// <summary>
    /// Moves the object by the given x, y and z over "time".
    /// </summary>
    public static void MoveAdd(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.add = Axes(args, Vector3.zero);
        tween.adding = true;
        tween.duration = Convert.ToSingle(args["time"]);
    }

    /// <summary>
    /// Puts the object at the given x, y and z and brings it back to where it was over "time".
    /// </summary>
    public static void MoveFrom(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.to = target.transform.position;
        tween.from = Axes(args, tween.to);
        tween.duration = Convert.ToSingle(args["time"]);
        target.transform.position = tween.from;
    }

    static Vector3 Axes(Hashtable args, Vector3 v)
    {
        if (args.Contains("x")) v.x = Convert.ToSingle(args["x"]);
        if (args.Contains("y")) v.y = Convert.ToSingle(args["y"]);
        if (args.Contains("z")) v.z = Convert.ToSingle(args["z"]);
        return v;
    }

    void Update()
    {
        float step = Math.Min(Time.deltaTime, duration - elapsed);
        elapsed += step;
        if (adding)
        {
            transform.position = transform.position + add * (step / duration);
        }
        else
        {
            transform.position = Vector3.Lerp(from, to, elapsed / duration);
        }
        if (elapsed >= duration)
        {
            Destroy(this);
        }
    }

    public static void CameraFadeAdd()
    {
    }

    public static void CameraFadeFrom(Hashtable args)
    {
    }
}
