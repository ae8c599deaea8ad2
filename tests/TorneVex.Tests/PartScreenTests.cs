/*
 * Each test drives the app through PhoneScreen, which returns the console output of each step as
 * screen text, and checks a chapter's part screens, tip font sizes and where the speaker finds its
 * sound. Globals is shared static state, so the test that changes Globals.isAndroid and the
 * current directory puts both back in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace TorneVex.Tests
{
    public class PartScreenTests
    {
        [Fact]
        public void ChapterTileShowsItsPartsAndTheBackIconReturnsToTheStartView()
        {
            var phone = new PhoneScreen();

            var model = phone.Do("tap Rummen");
            Assert.Equal("rummen.png", Globals.backIcon);
            foreach (var element in new[] { "Image rummen.png", "Image 2fel.png", "Image HelpButton1.png",
                                            "Label Lyssna. Dra ordet till rätt ruta.", "Image sound.png" })
                Assert.Contains(element + " @", model);
            // Count matches only lines containing " element @", so this counts seven visible
            // score-bar images on the first part.
            Assert.Equal(7, PhoneScreen.Count(model, "Image poangStreck_Single.png"));

            // nextPart is called on Globals.mp directly, so "wait 0" is needed to get the new
            // screen printed.
            Globals.mp.nextPart();
            var second = phone.Do("wait 0");
            // The second part shows three score bars and none of the error, help or speaker icons.
            Assert.Equal(3, PhoneScreen.Count(second, "Image poangStreck_Single.png"));
            foreach (var element in new[] { "2fel.png", "HelpButton1.png", "sound.png" })
                Assert.DoesNotContain(element, second);

            // Globals.backIcon was set to the chapter tile's image above, so tapping that image
            // leads back to the start page.
            Assert.Contains("Label Rummen @", phone.Do("tap rummen.png"));
        }

        /// <summary>
        /// The rows sit on each side of the length steps: 40 to 41 characters drops the font from
        /// 16 to 14, and 80 to 81 drops it from 14 to 12. A speaker appears only when the sound is
        /// non-empty.
        /// </summary>
        [Theory]
        [InlineData(40, "ab", 16, false)]
        [InlineData(41, "abc", 14, true)]
        [InlineData(80, "", 14, false)]
        [InlineData(81, "snds/a.wav", 12, true)]
        public void TipFontStepsDownWithLengthAndHasASpeakerOnlyForASound(int length, string sound, double fontSize, bool speaker)
        {
            // The PhoneScreen constructor calls Phone.Start, so the app runs before TipHolder is
            // used.
            new PhoneScreen();
            var gr = new Grid();

            new TipHolder().AddTip(gr, new string('a', length), sound);

            // Single also asserts that the tip adds exactly one label.
            Assert.Equal(fontSize, gr.Descendants().OfType<Label>().Single().FontSize);
            Assert.Equal(speaker, gr.Descendants().OfType<Image>().Any());
        }

        [Fact]
        public void SpeakerPlaysTheTipFromHej1MediaOnAndroidAndTheSoundAsItIsElsewhere()
        {
            var phone = new PhoneScreen();
            phone.Do("tap Rummen");

            // With isAndroid true, the tip sound is looked up under Hej1_Media in the base
            // directory.
            Assert.StartsWith("sound: " + Path.Combine(AppContext.BaseDirectory, "Hej1_Media/rummen/tip1.wav") + "\n", phone.Do("tap sound.png"));

            // Elsewhere the relative path snds/... is used, so the file is copied into a temp
            // folder that becomes the current directory.
            var folder = Directory.CreateTempSubdirectory().FullName;
            var appFolder = Environment.CurrentDirectory;
            Directory.CreateDirectory(Path.Combine(folder, "snds/rummen"));
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Hej1_Media/rummen/tip1.wav"), Path.Combine(folder, "snds/rummen/tip1.wav"));
            try {
                Environment.CurrentDirectory = folder;
                Globals.isAndroid = false;
                Assert.StartsWith("sound: snds/rummen/tip1.wav\n", phone.Do("tap sound.png"));
            } finally {
                Globals.isAndroid = true;
                Environment.CurrentDirectory = appFolder;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SpeakerOfAMissingSoundShowsTheAlert()
        {
            var phone = new PhoneScreen();
            phone.Do("tap Möbler");

            // Möbler has no tip sound file, so the alert line comes before the screen.
            Assert.StartsWith("alert: Alert: Ljudet saknas\n", phone.Do("tap sound.png"));
        }
    }
}
