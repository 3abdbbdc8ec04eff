namespace UniViewController
{
    /// <summary>
    /// Names a screen; the name is also the name of the screen's scene.
    /// </summary>
    public class ViewControllerInfo
    {
        public ViewControllerInfo(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
