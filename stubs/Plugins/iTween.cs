// Stand-in for the tweening library's iTween component (global namespace): each call adds an
// iTween component to the target that animates it over the given game time, lands exactly on
// the end pose and then removes itself. A new tween of the same kind replaces a running one.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private enum Kind
    {
        Scale,
        Rotate,
        PunchRotation,
    }

    private Kind kind;
    private float duration;
    private float elapsed;
    private bool started;
    private bool stopped;
    private Vector3 target;          // end scale, end Euler angles (x/y/z flags below) or punch amount
    private bool hasX = true, hasY = true, hasZ = true;
    private Vector3 startScale;
    private Quaternion startRotation;
    private Quaternion endRotation;

    /// <summary>Builds a Hashtable from alternating keys and values.</summary>
    public static Hashtable Hash(params object[] args)
    {
        if (args.Length % 2 != 0)
        {
            throw new ArgumentException("Hash needs key/value pairs.");
        }
        Hashtable table = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    /// <summary>Scales the object's localScale to <paramref name="scale"/> over <paramref name="time"/> seconds.</summary>
    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        Launch(target, Kind.Scale, time).target = scale;
    }

    /// <summary>Rotates the object to the world Euler angles "x", "y", "z" (missing axes keep their value) over "time".</summary>
    public static void RotateTo(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, Kind.Rotate, Seconds(args));
        tween.hasX = args.ContainsKey("x");
        tween.hasY = args.ContainsKey("y");
        tween.hasZ = args.ContainsKey("z");
        tween.target = new Vector3(Number(args, "x"), Number(args, "y"), Number(args, "z"));
    }

    /// <summary>Shakes the local rotation by up to "amount" degrees, decaying to the start rotation over "time".</summary>
    public static void PunchRotation(GameObject target, Hashtable args)
    {
        Launch(target, Kind.PunchRotation, Seconds(args)).target = args.ContainsKey("amount") ? (Vector3)args["amount"] : Vector3.zero;
    }

    private static iTween Launch(GameObject target, Kind kind, float time)
    {
        foreach (iTween running in target.GetComponents<iTween>())
        {
            if (running.kind == kind && !running.stopped)
            {
                running.Finish(false);
            }
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.duration = time;
        return tween;
    }

    private static float Seconds(Hashtable args)
    {
        return args.ContainsKey("time") ? Number(args, "time") : 1f;
    }

    private static float Number(Hashtable args, string key)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key], CultureInfo.InvariantCulture) : 0f;
    }

    private void Update()
    {
        if (stopped)
        {
            return;
        }
        if (!started)
        {
            // The start pose is taken when the tween first runs, as it may wait on an inactive object.
            started = true;
            startScale = transform.localScale;
            startRotation = kind == Kind.Rotate ? transform.rotation : transform.localRotation;
            if (kind == Kind.Rotate)
            {
                Vector3 now = transform.eulerAngles;
                endRotation = Quaternion.Euler(hasX ? target.x : now.x, hasY ? target.y : now.y, hasZ ? target.z : now.z);
            }
        }
        elapsed += Time.deltaTime;
        float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
        switch (kind)
        {
            case Kind.Scale:
                transform.localScale = Vector3.Lerp(startScale, target, t);
                break;
            case Kind.Rotate:
                transform.rotation = Quaternion.Slerp(startRotation, endRotation, t);
                break;
            case Kind.PunchRotation:
                // Three swings whose size falls linearly to zero at the end.
                float swing = Mathf.Sin(t * Mathf.PI * 6f) * (1f - t);
                transform.localRotation = startRotation * Quaternion.Euler(target * swing);
                break;
        }
        if (t >= 1f)
        {
            Finish(true);
        }
    }

    private void Finish(bool completed)
    {
        stopped = true;
        if (completed && kind == Kind.PunchRotation)
        {
            transform.localRotation = startRotation;
        }
        Destroy(this);
    }
}
