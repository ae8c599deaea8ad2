// Stand-in for the Xam.Plugin.SimpleAudioPlayer package, which is not served here. There is no
// speaker: Load reads the whole sound and throws when it is missing, and Play writes one line,
// "sound: <file or byte count>", to standard output.
using System;
using System.IO;

namespace Plugin.SimpleAudioPlayer
{
    public interface ISimpleAudioPlayer
    {
        void Load(Stream audioStream);
        void Load(string fileName);
        void Play();
    }

    public static class CrossSimpleAudioPlayer
    {
        static readonly Lazy<ISimpleAudioPlayer> current = new Lazy<ISimpleAudioPlayer>(CreateSimpleAudioPlayer);

        public static ISimpleAudioPlayer Current => current.Value;

        public static ISimpleAudioPlayer CreateSimpleAudioPlayer() => new SimpleAudioPlayer();
    }

    class SimpleAudioPlayer : ISimpleAudioPlayer
    {
        string loaded;

        public void Load(Stream audioStream)
        {
            var sound = new MemoryStream();
            audioStream.CopyTo(sound);
            loaded = sound.Length + " bytes";
        }

        public void Load(string fileName)
        {
            File.ReadAllBytes(fileName);
            loaded = fileName;
        }

        public void Play()
        {
            if (loaded != null)
                Console.WriteLine("sound: " + loaded);
        }
    }
}
