// Stand-in for Unity's SceneManager: scenes by build index, loaded at the end of the frame that asks.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build settings: the host registers how each scene is built.
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int pending = -1;

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
    }
}
