/*
 * Declares a public class with no members in the processing namespace.
 */
namespace BackgroundMusicSystem.Audio.Processing
{
    public class Process
    {

    }
}
