/*
 * Contract for sound playback, prepared from a path and controlled through start, stop and
 * stop-all calls.
 */
namespace TorneVex
{
    public interface IPlaySoundMV
    {
        void initPlayers(string path);
        void StartSound(string text);
        void StopSound();

        void stopAll();
    }
}
