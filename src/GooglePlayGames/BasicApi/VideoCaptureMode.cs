/*
 * Capture modes; Unknown sits at minus one, so zero means File.
 */
namespace GooglePlayGames.BasicApi
{
    public enum VideoCaptureMode
    {
        Unknown = -1,
        File = 0,
        Stream = 1,
    }
}
