/*
 * Direction value shared by the star tweens; this component only stores one.
 */
using UnityEngine;


public enum _DirType
{
    Left,
    Right,
}


public class NextStarParTween : MonoBehaviour
{
    public _DirType iDirType = _DirType.Left;
}
