/*
 * Lays out one part's drag-and-drop pages on an AbsoluteLayout, using sizes designed for a page
 * 1024 units wide and multiplied by the page scale. ShowPage fills the area from the current page.
 * Each drag's PanGestureRecognizer moves it and calls Drop on release, and Drop either snaps the
 * drag onto its matching drop or sends it home. Points and errors go to the shared TopBar. When a
 * page is complete, NextPage clears the area and shows the following page, or shows the trophy and
 * then calls MainPage.nextPart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TorneVex.Parts
{
    /// <summary>
    /// The drag-and-drop exercise of a part. Each page shows a drop frame per string of its
    /// stringList, in order, with a hidden hint label under it, and a drag frame per string, shuffled.
    /// A drag dropped on its own drop stays there; a wrong drop counts as an error. When every drop
    /// of the page is right the next page comes, and after the last one the trophy and the next part.
    /// </summary>
    public class O6
    {
        static readonly Random random = new Random();

        readonly AbsoluteLayout area = new AbsoluteLayout();
        readonly List<O6Page> pages;
        readonly TopBar topBar;
        readonly PokalHolder pokalHolder;
        readonly int total;
        /// <summary>
        /// Read only once, so every page of this exercise uses the scale from the moment O6 was
        /// built. On a page 1024 wide it is 1.
        /// </summary>
        readonly double s = Globals.getScale();
        O6Page page;
        int pageNum;
        int points;

        public O6(Grid gr, List<O6Page> pages, TopBar topBar, PokalHolder pokalHolder)
        {
            this.pages = pages;
            this.topBar = topBar;
            this.pokalHolder = pokalHolder;
            // One point per string over all pages: a page of 3 and one of 4 give 7.
            total = pages.Sum(p => p.stringList.Count);
            topBar.showPoints(total);
            gr.Children.Add(area);

            var hintGesture = new TapGestureRecognizer();
            hintGesture.Tapped += async (sender, e) =>
            {
                // page is read at tap time, so the hint shows the labels of whichever page is
                // current. The same list is hidden 2000 ms later, even if NextPage has removed
                // those labels by then.
                var labels = page.hintLabels;
                labels.ForEach(l => l.IsVisible = true);
                await Task.Delay(2000);
                labels.ForEach(l => l.IsVisible = false);
            };
            topBar.tipsBtn.GestureRecognizers.Add(hintGesture);

            ShowPage();
        }

        void ShowPage()
        {
            page = pages[pageNum];
            // Fresh lists on each page, so NextPage removes only this page's views from the shared
            // area.
            page.dropObjects = new List<O6DropObject>();
            page.dragObjects = new List<O6DragObject>();
            page.addedDropFrames = new List<Forms9Patch.Frame>();
            page.addedDragFrames = new List<Forms9Patch.Frame>();
            page.hintLabels = new List<Label>();

            // Each string gets a slot 180 units wide; the row of slots is centred on the page.
            var left = (1024 - 180 * page.stringList.Count) / 2 + 10;
            // With 3 strings, left is (1024 - 540) / 2 + 10 = 252 in integer arithmetic. The drops
            // start at x 252, 432 and 612, with centres at 332, 512 and 692, and y 250 to 310 puts
            // every centre at 280. With 4 strings, left is 162 and the first centre is at 242.
            for (var i = 0; i < page.stringList.Count; i++) {
                var dropFrame = new Forms9Patch.Frame
                {
                    BackgroundColor = Color.White,
                    OutlineColor = Color.Gray,
                    OutlineRadius = 5 * (float)s,
                    OutlineWidth = 2 * (float)s
                };
                AbsoluteLayout.SetLayoutBounds(dropFrame, new Rectangle((left + 180 * i) * s, 250 * s, 160 * s, 60 * s));
                var hintLabel = new Label
                {
                    Text = page.stringList[i],
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = 20 * s,
                    IsVisible = false
                };
                AbsoluteLayout.SetLayoutBounds(hintLabel, new Rectangle((left + 180 * i) * s, 315 * s, 160 * s, 30 * s));
                // Drops follow the order of stringList; corrStr is the only thing Drop matches on.
                page.dropObjects.Add(new O6DropObject { dropFrame = dropFrame, dropId = "drop" + i, corrStr = page.stringList[i] });
                page.addedDropFrames.Add(dropFrame);
                page.hintLabels.Add(hintLabel);
                area.Children.Add(dropFrame);
                area.Children.Add(hintLabel);
            }

            // Sorting by random keys shuffles the strings, so a drag's slot in the row at y 450
            // says nothing about its drop.
            var shuffled = page.stringList.OrderBy(str => random.Next()).ToList();
            for (var i = 0; i < shuffled.Count; i++) {
                // origX and origY are the drag's home, used to compute the translation that snaps
                // it onto a drop.
                var drag = new O6DragObject { origX = (left + 180 * i) * s, origY = 450 * s, dragId = "drag" + i, corrStr = shuffled[i] };
                drag.dragframe = new Forms9Patch.Frame
                {
                    BackgroundColor = Color.LightYellow,
                    OutlineColor = Color.Gray,
                    OutlineRadius = 5 * (float)s,
                    OutlineWidth = 2 * (float)s,
                    Content = new Forms9Patch.Label { Text = shuffled[i], FontSize = 20 * s, HorizontalTextAlignment = TextAlignment.Center }
                };
                AbsoluteLayout.SetLayoutBounds(drag.dragframe, new Rectangle(drag.origX, drag.origY, 160 * s, 60 * s));
                var panGesture = new PanGestureRecognizer();
                panGesture.PanUpdated += (sender, e) =>
                {
                    // A drag already placed on its drop ignores any further pans.
                    if (drag.isOnObject) {
                        return;
                    }
                    if (e.StatusType == GestureStatus.Running) {
                        // TotalX and TotalY count from the start of the pan, so the frame follows
                        // the finger from its home position.
                        drag.dragframe.TranslationX = e.TotalX;
                        drag.dragframe.TranslationY = e.TotalY;
                    } else if (e.StatusType == GestureStatus.Completed) {
                        Drop(drag);
                    }
                };
                drag.dragframe.GestureRecognizers.Add(panGesture);
                page.dragObjects.Add(drag);
                page.addedDragFrames.Add(drag.dragframe);
                area.Children.Add(drag.dragframe);
            }

            // Snd is optional; when set, it names a file under Hej1_Media that plays as the page
            // appears.
            if (!string.IsNullOrEmpty(page.Snd)) {
                var ifh = DependencyService.Get<IFileHelper>();
                DependencyService.Get<IPlaySimpleSound>().initPlayers(ifh.GetLocalFilePath("Hej1_Media/" + page.Snd));
            }
        }

        /// <summary>
        /// The drag has been let go, moved from origX/origY by its translation.
        /// </summary>
        void Drop(O6DragObject drag)
        {
            var frame = drag.dragframe;
            // The layout bounds stay at home, so the translation is added to find where the
            // frame's centre was let go.
            var centre = AbsoluteLayout.GetLayoutBounds(frame).Offset(frame.TranslationX, frame.TranslationY).Center;
            // Takes the first drop whose bounds contain the centre; null when the centre falls
            // outside every drop frame.
            var drop = page.dropObjects.FirstOrDefault(d => AbsoluteLayout.GetLayoutBounds(d.dropFrame).Contains(centre));

            if (drop != null && drop.corrStr == drag.corrStr) {
                drag.isOnObject = true;
                drag.onObject = drop;
                drop.dragOnObject = frame;
                drop.correct = true;
                var dropBounds = AbsoluteLayout.GetLayoutBounds(drop.dropFrame);
                // The translation moves the frame from home exactly onto the drop's position.
                frame.TranslationX = dropBounds.X - drag.origX;
                frame.TranslationY = dropBounds.Y - drag.origY;
                points++;
                topBar.updatePoints(points, total);
                // True only on the drop that fills the last empty frame of the page.
                if (page.dropObjects.All(d => d.correct)) {
                    NextPage();
                }
                return;
            }
            // A wrong frame counts as an error. Letting go outside every frame costs nothing, and
            // in both cases the drag goes home.
            if (drop != null) {
                topBar.updateErrors();
            }
            frame.TranslationX = 0;
            frame.TranslationY = 0;
        }

        async void NextPage()
        {
            // The area is shared by all pages, so the old page's frames and labels must be removed
            // before the next page is drawn.
            page.addedDropFrames.Concat(page.addedDragFrames).ToList().ForEach(f => area.Children.Remove(f));
            page.hintLabels.ForEach(l => area.Children.Remove(l));
            // After the last page, pageNum equals pages.Count and the trophy path runs.
            if (++pageNum < pages.Count) {
                ShowPage();
                return;
            }
            pokalHolder.ShowPokal();
            // ShowPokal can't be awaited; the trophy is gone after about 1.5 s.
            await Task.Delay(1600);
            Globals.mp.nextPart();
        }
    }
}
