/*
 * Base for per-level add-ons attached to a view controller. Every plugin hook is implemented as an
 * empty virtual method, so a subclass overrides only the lifecycle calls it needs and can reach
 * its host level through a typed property.
 */
using UnityEngine;

using UniViewController;

namespace Main
{
    public abstract class LevelPlugin : MonoBehaviour, IViewControllerPlugin
    {
        public ViewController HostViewController { get; set; }

        /// <summary>
        /// Uses an as-cast, so it is null when no host has been assigned yet or when the host is
        /// not a Move.Level. Subclasses therefore need HostViewController set before their hooks
        /// read Level.
        /// </summary>
        public Move.Level Level
        {
            get { return HostViewController as Move.Level; }
        }

        public virtual void ViewControllerReset()
        {
        }

        public virtual void ViewControllerAwake()
        {
        }

        public virtual void ViewControllerOnEnable()
        {
        }

        public virtual void ViewControllerOnReload(Bundle arguments)
        {
        }

        public virtual void ViewControllerOnResult(string viewControllerName, int requestCode, int resultCode, Bundle arguments)
        {
        }

        public virtual void ViewControllerStart()
        {
        }

        public virtual void ViewControllerFixedUpdate()
        {
        }

        public virtual void ViewControllerUpdate()
        {
        }

        public virtual void ViewControllerLateUpdate()
        {
        }

        public virtual bool ViewControllerOnBackPressed(GameObject currentSelectedObject)
        {
            return false;
        }

        public virtual void ViewControllerOnBecameVisible()
        {
        }

        public virtual void ViewControllerOnBecameInvisible()
        {
        }

        public virtual void ViewControllerOnApplicationFocus(bool hasFocus)
        {
        }

        public virtual void ViewControllerOnApplicationPause(bool pauseStatus)
        {
        }

        public virtual void ViewControllerOnDisable()
        {
        }

        public virtual void ViewControllerOnApplicationQuit()
        {
        }

        public virtual void ViewControllerOnDestroy()
        {
        }
    }
}
