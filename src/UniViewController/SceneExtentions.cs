using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UniViewController
{
    public static class SceneExtentions
    {
        /// <summary>
        /// The first T on the scene's root objects, or null.
        /// </summary>
        public static T GetComponent<T>(this Scene scene) where T : class
        {
            return scene.GetRootGameObjects().Select(root => root.GetComponent<T>()).FirstOrDefault(component => component != null);
        }
    }
}
