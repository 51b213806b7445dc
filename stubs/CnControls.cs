// Stand-in for the on-screen controls asset's input manager. Press does what tapping the on-screen
// button does: the button is down for the next frame only.
using System.Collections.Generic;
using UnityEngine;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly Dictionary<string, int> pressedInFrame = new Dictionary<string, int>();

        public static bool GetButtonDown(string buttonName)
        {
            return pressedInFrame.TryGetValue(buttonName, out int frame) && frame == Engine.frameCount;
        }

        public static void Press(string buttonName)
        {
            pressedInFrame[buttonName] = Engine.frameCount;
        }
    }
}
