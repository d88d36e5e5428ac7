// Stand-in for the AR tracking SDK's options component (global namespace), found on the "SDK"
// object: holds the camera-image options, of which the scripts flip MIRROR.
using UnityEngine;

public class TrackerOptions : MonoBehaviour
{
    public struct Options
    {
        /// <summary>The camera image is mirrored (front camera).</summary>
        public bool MIRROR;
    }

    public Options trackOptions;
}
