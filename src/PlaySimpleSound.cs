using Plugin.SimpleAudioPlayer;
using Xamarin.Forms;

[assembly: Dependency(typeof(TorneVex.PlaySimpleSound))]

namespace TorneVex
{
    public class PlaySimpleSound : IPlaySimpleSound
    {
        /// <summary>
        /// u1 is the full path of a local sound file, as IFileHelper.GetLocalFilePath gives it.
        /// </summary>
        public void initPlayers(string u1)
        {
            var player = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
            player.Load(u1);
            player.Play();
        }
    }
}
