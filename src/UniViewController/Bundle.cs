namespace UniViewController
{
    /// <summary>
    /// Arguments handed from one screen to another.
    /// </summary>
    public class Bundle
    {
    }
}
