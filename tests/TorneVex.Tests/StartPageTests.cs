/*
 * Checks the start page shown right after launch, and that each info button opens an InfoPage that
 * the x button closes. Screen text begins with the page depth and type, as in "1 MainPage".
 */
using Xunit;

namespace TorneVex.Tests
{
    public class StartPageTests
    {
        [Fact]
        public void StartPageShowsTheInfoButtonsAndATilePerChapter()
        {
            var screen = new PhoneScreen().Shown;

            Assert.StartsWith("1 MainPage", screen);
            foreach (var element in new[] { "Button Om", "Button Innehåll", "Button Arbeta med",
                                            "Image rummen.png", "Label Rummen", "Image mobler.png", "Label Möbler" })
                Assert.Contains(element + " @", screen);
        }

        /// <summary>
        /// Each row gives a button, the title label of the page it opens and a piece of that page's
        /// text.
        /// </summary>
        [Theory]
        [InlineData("Om", "Om branelor.example", "informationsverige.se")]
        [InlineData("Innehåll", "Innehåll i Branelor 1", "Tema 10, Min stad")]
        [InlineData("Arbeta med", "Arbeta med branelor.example", "lyssna-knapp")]
        public void InfoButtonOpensItsPageAndTheXButtonClosesIt(string button, string title, string text)
        {
            var phone = new PhoneScreen();

            var info = phone.Do("tap " + button);
            Assert.StartsWith("1 InfoPage", info);
            Assert.Contains("Label " + title + " @", info);
            Assert.Contains(text, info);

            // Closing returns to MainPage at depth 1, so the info page was not left on the stack.
            Assert.StartsWith("1 MainPage", phone.Do("tap x"));
        }
    }
}
