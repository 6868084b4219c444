// Stand-in for Unity's engine: the host-facing entry (not Unity API) through which the example plays the Unity player.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>Builds the scene of that name: objects created during the call belong to the scene being loaded.</summary>
        public static Action<string> sceneBuilder;
        /// <summary>Texts the build bakes into its Resources, read by Resources.Load before the output's Resources folder.</summary>
        public static Dictionary<string, string> resourceTexts = new Dictionary<string, string>();
        /// <summary>Simulated length of one frame in seconds.</summary>
        public static float frameTime = 1f / 30f;

        /// <summary>Runs one frame of the player loop.</summary>
        public static void Frame() { throw new NotImplementedException(); }
        /// <summary>Runs frames until that many simulated seconds have passed.</summary>
        public static void Wait(float seconds) { throw new NotImplementedException(); }
        /// <summary>Destroys every object and clears the engine state, as a new start of the player.</summary>
        public static void Reset() { throw new NotImplementedException(); }
    }
}
