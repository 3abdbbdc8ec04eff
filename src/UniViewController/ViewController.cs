/*
 * Subclasses add plugins by overriding PreparePlugins and calling AddPlugin, which also sets each
 * plugin's host. Awake runs PreparePlugins before calling ViewControllerAwake, so a plugin added
 * after Awake misses that hook. Finish pops this screen through the shared NavigationController.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UniViewController
{
    /// <summary>
    /// The root of a screen's scene. Its plugins get the Awake and Start hooks of their host.
    /// </summary>
    public class ViewController : MonoBehaviour
    {
        private readonly List<IViewControllerPlugin> plugins = new List<IViewControllerPlugin>();

        public NavigationController NavigationController
        {
            get { return NavigationController.Instance; }
        }

        protected virtual void Awake()
        {
            PreparePlugins();

            plugins.ForEach(plugin => plugin.ViewControllerAwake());
        }

        protected virtual void Start()
        {
            plugins.ForEach(plugin => plugin.ViewControllerStart());
        }

        protected virtual void Update()
        {
        }

        /// <summary>
        /// The screen below calls this after the screen above it is popped; here it does nothing.
        /// </summary>
        public virtual void OnResult(string viewControllerName, int requestCode, int resultCode, Bundle arguments)
        {
        }

        protected virtual void PreparePlugins()
        {
        }

        protected void AddPlugin(IViewControllerPlugin plugin)
        {
            plugin.HostViewController = this;
            plugins.Add(plugin);
        }

        public void Finish()
        {
            NavigationController.Pop();
        }
    }
}
