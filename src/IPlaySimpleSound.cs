/*
 * Contract with one method that prepares sound players from a path.
 */
namespace TorneVex
{
    public interface IPlaySimpleSound
    {
        void initPlayers(string path);
    }
}
