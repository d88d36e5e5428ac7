/*
 * TweenScale that also stores a direction value.
 */
using UnityEngine;


public class SelfScaleTween : TweenScale
{
    public _DirType iDirType = _DirType.Left;

}
