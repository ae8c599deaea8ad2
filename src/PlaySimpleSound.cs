using Plugin.SimpleAudioPlayer;
using Xamarin.Forms;

[assembly: Dependency(typeof(TorneVex.PlaySimpleSound))]

namespace TorneVex
{
    public class PlaySimpleSound : IPlaySimpleSound
    {
        static readonly ISimpleAudioPlayer player = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();

        /// <summary>
        /// path is the full path of a local sound file, as IFileHelper.GetLocalFilePath gives it. One
        /// player, apart from the shared Current, plays them all.
        /// </summary>
        public void initPlayers(string path)
        {
            player.Load(path);
            player.Play();
        }
    }
}
