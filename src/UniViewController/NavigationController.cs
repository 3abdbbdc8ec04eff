using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UniViewController
{
    /// <summary>
    /// Lives in the base scene and keeps the stack of screens, each loaded additively on top of it.
    /// </summary>
    public class NavigationController : MonoBehaviour
    {
        public static NavigationController Instance { get; private set; }

        [SerializeField]
        private string firstViewControllerName = null;

        private readonly List<string> screens = new List<string>();

        private void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            Push(new ViewControllerInfo(firstViewControllerName));
        }

        /// <summary>
        /// Hides the top screen and opens the new one above it.
        /// </summary>
        public void Push(ViewControllerInfo info)
        {
            if (screens.Count > 0)
            {
                SetScreenActive(screens.Last(), false);
            }

            Open(info);
        }

        /// <summary>
        /// Closes the top screen and opens the new one in its place.
        /// </summary>
        public void Replace(ViewControllerInfo info)
        {
            Close();
            Open(info);
        }

        /// <summary>
        /// Closes the top screen, shows the one below again and hands it the result.
        /// </summary>
        public void Pop()
        {
            var finishedName = Close();
            var below = SceneManager.GetSceneByName(screens.Last());

            SetScreenActive(below.name, true);
            SceneManager.SetActiveScene(below);

            below.GetComponent<ViewController>().OnResult(finishedName, 0, 0, null);
        }

        private void Open(ViewControllerInfo info)
        {
            screens.Add(info.Name);
            SceneManager.LoadScene(info.Name, LoadSceneMode.Additive);
            SceneManager.SetActiveScene(SceneManager.GetSceneByName(info.Name));
        }

        private string Close()
        {
            var name = screens.Last();
            screens.RemoveAt(screens.Count - 1);
            SceneManager.UnloadSceneAsync(name);

            return name;
        }

        private static void SetScreenActive(string name, bool isActive)
        {
            SceneManager.GetSceneByName(name).GetRootGameObjects().ToList().ForEach(root => root.SetActive(isActive));
        }
    }
}
