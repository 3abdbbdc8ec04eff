/*
 * Contract for objects a ViewController adopts through AddPlugin and calls from its own hooks.
 */
namespace UniViewController
{
    public interface IViewControllerPlugin
    {
        ViewController HostViewController { get; set; }

        void ViewControllerAwake();

        void ViewControllerStart();
    }
}
