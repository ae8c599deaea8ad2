using System.Linq;
using Xunit;

namespace TorneVex.Tests
{
    /// <summary>
    /// Chapter "Rummen": drop centres at y 280, x 332, 512 and 692 for a page of three words and
    /// 242, 422, 602 and 782 for one of four; each word's drop is in the order of the page's list.
    /// </summary>
    public class O6Tests
    {
        /// <summary>
        /// Play prints the embedded sound's byte length, so the expected line is built from the
        /// same resource.
        /// </summary>
        static readonly string rightSound = "sound: " + Resource("right.wav") + " bytes\n";
        static readonly string wrongSound = "sound: " + Resource("wrong.wav") + " bytes\n";

        [Fact]
        public void RightDropsFillThePagesThenTheTrophyLeadsToTheNextPartAndTheStartView()
        {
            // Each test drives its own phone and reads the printed screen that Do returns. The
            // chapter "Rummen" opens on its first part.
            var phone = new PhoneScreen();
            phone.Do("tap Rummen");

            // kök is the first word, so its drop centre is at 332,280. StartsWith shows that the
            // sound is printed before the screen.
            var right = phone.Do("drag kök 332 280");
            Assert.StartsWith(rightSound, right);
            Assert.Equal(1, PhoneScreen.Count(right, "Image poangStreck_Single_Correct.png"));
            // The drag frame now sits on the drop at 252,250. Its label is inset by the frame's
            // padding of 20: 160 - 40 = 120 wide and 60 - 40 = 20 high.
            Assert.Equal("272,270 120x20", Where(right, "Label kök"));

            phone.Do("drag hall 512 280");
            // The third right drop completes the page of three, so the page of four replaces it.
            var secondPage = phone.Do("drag toalett 692 280");
            Assert.Contains("Label sovrum @", secondPage);
            Assert.DoesNotContain("Label kök @", secondPage);

            Drag(phone, new[] { "sovrum", "vardagsrum", "badrum", "balkong" }, 242);
            Assert.Equal(1, PhoneScreen.Count(phone.Shown, "Image pokal.png"));
            // 3 + 4 right drops give 7 correct marks.
            Assert.Equal(7, PhoneScreen.Count(phone.Shown, "Image poangStreck_Single_Correct.png"));

            // After the trophy's wait, the chapter's next part is shown.
            Assert.Contains("tänk själv!", phone.Do("wait 2000"));
            Drag(phone, new[] { "kök", "sovrum", "badrum" }, 332);
            Assert.Equal(1, PhoneScreen.Count(phone.Shown, "Image pokal.png"));
            // That was the last part, so nextPart returns to the start view with the chapter tile.
            Assert.Contains("Label Rummen @", phone.Do("wait 2000"));
        }

        [Fact]
        public void WrongDropsCrossAndSendTheDragBackAndTheSecondSendsTheLearnerBackToTheModel()
        {
            var phone = new PhoneScreen();
            // hall's position at home is recorded to check that it comes back.
            var start = Where(phone.Do("tap Rummen"), "Label hall");
            phone.Do("drag kök 332 280");

            // 332,280 is kök's drop, so hall is wrong there and counts one error.
            var wrong = phone.Do("drag hall 332 280");
            Assert.StartsWith(wrongSound, wrong);
            Assert.Contains("Image 2fel_1.png @", wrong);
            Assert.DoesNotContain("2fel_2.png", wrong);
            Assert.Equal(start, Where(wrong, "Label hall"));

            // 692 is toalett's drop, giving a second wrong drop.
            Assert.Contains("Image 2fel_2.png @", phone.Do("drag hall 692 280"));
            // After the second error, the learner is back at the model, with the error marks and
            // every earned point cleared.
            var model = phone.Do("wait 2000");
            Assert.DoesNotContain("2fel_1.png", model);
            Assert.DoesNotContain("poangStreck_Single_Correct.png", model);
            Assert.Equal(7, PhoneScreen.Count(model, "Image poangStreck_Single.png"));
        }

        [Fact]
        public void DropOnNothingSendsTheDragBackWithoutAnError()
        {
            var phone = new PhoneScreen();
            var start = Where(phone.Do("tap Rummen"), "Label hall");

            // 100,600 lies outside every drop frame.
            var missed = phone.Do("drag hall 100 600");
            Assert.DoesNotContain("sound:", missed);
            Assert.DoesNotContain("2fel_1.png", missed);
            Assert.Equal(start, Where(missed, "Label hall"));
        }

        [Fact]
        public void HintButtonShowsTheWordsUnderTheDropsForAboutTwoSeconds()
        {
            var phone = new PhoneScreen();
            phone.Do("tap Rummen");

            // HelpButton1.png is the tips button's image.
            var hint = phone.Do("tap HelpButton1.png");
            // The hint labels sit under the drops at x 252 and 612, y 315.
            Assert.Contains("Label kök @252,315 ", hint);
            Assert.Contains("Label toalett @612,315 ", hint);
            // Only the drag frame's label kök is left once the hint hides after 2000 ms.
            Assert.Equal(1, PhoneScreen.Count(phone.Do("wait 2100"), "Label kök"));
        }

        static void Drag(PhoneScreen phone, string[] words, int firstX)
        {
            // Consecutive drops are 180 apart, and every drop centre is at y 280.
            for (var i = 0; i < words.Length; i++)
                phone.Do($"drag {words[i]} {firstX + 180 * i} 280");
        }

        static string Where(string screen, string element)
        {
            // Gives the bounds text after '@' on the single line showing that element.
            return screen.Split('\n').Single(line => line.Contains(" " + element + " @")).Split('@')[1];
        }

        static long Resource(string name)
        {
            return typeof(App).Assembly.GetManifestResourceStream("TorneVex.Interface." + name).Length;
        }
    }
}
