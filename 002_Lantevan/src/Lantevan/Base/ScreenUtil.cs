/*
 * Computes scale factors from the current screen to a 480 by 854 reference layout. Which reference
 * size pairs with the width is chosen once, from the screen shape at first use.
 */
using UnityEngine;


namespace Lantevan.Base
{
    public static class ScreenUtil
    {
        // 480x854
        public static bool isLand = Screen.width < Screen.height;
        public static int top;
        public static int bottom;

        static ScreenUtil()
        {
            if (isLand)
            {
                top = 480;
                bottom = 854;
            }
            else
            {
                top = 854;
                bottom = 480;
            }
        }

        public static float WidthPerPixel
        {
            // For example, a 960x1708 screen has width below height, so top is 480 and this gives
            // 960 / 480 = 2.
            get { return Screen.width * 1.0f / top; }
        }

        public static float HeightPerPixel
        {
            get { return Screen.height * 1.0f / bottom; }

        }
    }
}
