namespace UniViewController
{
    /// <summary>
    /// The base of the game's screens.
    /// </summary>
    public class BaseViewController : ViewController
    {
    }
}
