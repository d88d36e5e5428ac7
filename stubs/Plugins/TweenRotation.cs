// Stand-in for the UI toolkit's rotation tween: moves transform.localRotation between two sets
// of Euler angles (interpolating the angles, so turns past 180 degrees keep their direction).
using UnityEngine;

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(float t)
    {
        transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, t));
    }
}
