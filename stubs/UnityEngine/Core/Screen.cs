// Stand-in for the engine's Screen (UnityEngine): the display size the host sets, and the
// orientation, which turns the long side across in landscape and upright in portrait.
using System;

namespace UnityEngine
{
    /// <summary>Display size and orientation.</summary>
    public static class Screen
    {
        private static ScreenOrientation s_Orientation;

        public static int width { get; private set; }

        public static int height { get; private set; }

        /// <summary>Setting a landscape orientation makes width the long side, a portrait one height.</summary>
        public static ScreenOrientation orientation
        {
            get => s_Orientation;
            set
            {
                s_Orientation = value;
                int longSide = Math.Max(width, height), shortSide = Math.Min(width, height);
                if (value == ScreenOrientation.LandscapeLeft)
                {
                    width = longSide;
                    height = shortSide;
                }
                else if (value == ScreenOrientation.Portrait)
                {
                    width = shortSide;
                    height = longSide;
                }
            }
        }

        /// <summary>Host side: the display size in pixels, as given.</summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>A portrait 1080 x 1920 phone.</summary>
        internal static void ResetState()
        {
            width = 1080;
            height = 1920;
            s_Orientation = ScreenOrientation.Portrait;
        }

        static Screen()
        {
            ResetState();
        }
    }
}
