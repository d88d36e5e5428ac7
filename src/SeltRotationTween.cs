/*
 * TweenRotation that also stores a direction value.
 */
using UnityEngine;

public class SeltRotationTween : TweenRotation
{ 
    public _DirType iDirType = _DirType.Left;
}
