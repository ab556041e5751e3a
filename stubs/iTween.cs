// Stand-in for the iTween tween library: Hash, and MoveTo, ScaleTo and FadeTo as straight lines over
// "time" seconds after "delay" seconds, driven by the engine stand-in's frame loop. Easing is not modelled.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (var i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) =>
        Tween(args, () => Xyz(target.transform.position), v => target.transform.position = new Vector3(v[0], v[1], v[2]), "x", "y", "z");

    public static void ScaleTo(GameObject target, Hashtable args) =>
        Tween(args, () => Xyz(target.transform.localScale), v => target.transform.localScale = new Vector3(v[0], v[1], v[2]), "x", "y", "z");

    public static void FadeTo(GameObject target, Hashtable args)
    {
        var texture = target.guiTexture;
        Tween(args, () => new[] { texture.color.a }, v => texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, v[0]), "alpha");
    }

    static float[] Xyz(Vector3 v) => new[] { v.x, v.y, v.z };

    // Starts from the values found once the delay is over; numbers come as int, float or double.
    static void Tween(Hashtable args, Func<float[]> get, Action<float[]> set, params string[] keys)
    {
        var to = keys.Select(key => Convert.ToSingle(args[key])).ToArray();
        double begin = Engine.time + Convert.ToDouble(args["delay"]), length = Convert.ToDouble(args["time"]);
        float[] from = null;
        Engine.tweens.Add(() =>
        {
            if (Engine.time < begin) return true;
            from ??= get();
            var done = length > 0 ? (Engine.time - begin) / length : 1;
            set(done < 1 ? from.Select((f, i) => (float)(f + (to[i] - f) * done)).ToArray() : to);
            return done < 1;
        });
    }
}
