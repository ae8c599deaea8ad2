/*
 * Reads the chapter list from Hej1_Media/chapters.json through IFileHelper and builds a start view
 * of info buttons and one tappable tile per chapter. A tile tap stores its chapter and opens its
 * first part, and ShowPart rebuilds the whole content for a part on each call. The exercise and
 * the top bar move the learner on through the public nextPart, sendBackToModel and PopPart,
 * reaching this page through Globals.mp. The start view is built once and kept, so returning to it
 * restores the same tiles.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Plugin.SimpleAudioPlayer;
using Xamarin.Forms;

namespace TorneVex
{
    /// <summary>
    /// The start view (info buttons and a tile per chapter of Hej1_Media/chapters.json) and the
    /// part screen of the chapter being worked on. A chapter's first part is its model.
    /// </summary>
    public class MainPage : ContentPage
    {
        readonly View startView;
        Chapter chapter;
        int partNum;

        public MainPage()
        {
            // Set first so that Globals.getScale and the parts' callbacks can reach this page.
            Globals.mp = this;

            var ifh = DependencyService.Get<IFileHelper>();
            var chapters = JsonConvert.DeserializeObject<List<Chapter>>(ifh.LoadText("Hej1_Media/chapters.json"));

            var infoButtons = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { InfoButton("Om", "info"), InfoButton("Innehåll", "innehall"), InfoButton("Arbeta med", "arbeta") }
            };

            var tiles = new StackLayout { Orientation = StackOrientation.Horizontal };
            foreach (var chp in chapters) {
                var tile = new StackLayout
                {
                    WidthRequest = 150,
                    Children = {
                        new Image { Source = "Hej1_Media/Theme_Icons/" + chp.chp_ico, HeightRequest = 100 },
                        new Label { Text = chp.chp_namn, HorizontalTextAlignment = TextAlignment.Center }
                    }
                };
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) =>
                {
                    // Each tile's lambda captures its own chp, because a foreach variable is new
                    // on every pass. chapter and backIcon must be set before ShowPart, which reads
                    // chapter.
                    chapter = chp;
                    Globals.backIcon = chp.chp_ico;
                    ShowPart(0);
                };
                tile.GestureRecognizers.Add(tap);
                tiles.Children.Add(tile);
            }

            startView = new StackLayout
            {
                Padding = new Thickness(20),
                Spacing = 20,
                Children = { infoButtons, tiles }
            };
            Content = startView;
        }

        Button InfoButton(string text, string type)
        {
            var btn = new Button { Text = text };
            // Each click pushes a new modal InfoPage for that type.
            btn.Clicked += (s, e) => Navigation.PushModalAsync(new InfoPage(type));
            return btn;
        }

        void ShowPart(int num)
        {
            // Kept so that nextPart knows which part follows.
            partNum = num;
            var part = chapter.Parts[num];
            Globals.showGoBack = part.showGoBack;
            Globals.showHint = part.showHint;

            // A new Grid for every part, so nothing from the previous part stays on screen. The
            // trophy holder is added last, so it lies above the exercise and the tip in the grid.
            var gr = new Grid();
            var topBar = new TopBar();
            topBar.AddTopBar(gr);
            var pokalHolder = new PokalHolder();
            new Parts.O6(gr, part.pages, topBar, pokalHolder);
            new TipHolder().AddTip(gr, part.tip, part.tipSnd);
            pokalHolder.AddPokal(gr);
            Content = gr;
        }

        public void PopPart()
        {
            // Shows the kept start view again, without rebuilding it.
            Content = startView;
        }

        public void sendBackToModel()
        {
            // Rebuilds part 0 from scratch, which also resets partNum to 0.
            ShowPart(0);
        }

        /// <summary>
        /// The next part of the chapter, or the start view after its last part.
        /// </summary>
        public void nextPart()
        {
            // With 3 parts and partNum 2, 3 < 3 fails, so the start view comes back.
            if (partNum + 1 < chapter.Parts.Count) {
                ShowPart(partNum + 1);
            } else {
                PopPart();
            }
        }

        public void playRightSound()
        {
            playSound("right.wav");
        }

        public void playWrongSound()
        {
            playSound("wrong.wav");
        }

        void playSound(string name)
        {
            var player = CrossSimpleAudioPlayer.Current;
            // The sound is an embedded resource, such as TorneVex.Interface.right.wav. Each new
            // sound is loaded into the shared Current player, replacing the previously loaded one.
            player.Load(GetType().Assembly.GetManifestResourceStream("TorneVex.Interface." + name));
            player.Play();
        }
    }
}
