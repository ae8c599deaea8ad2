/*
 * Builds Xamarin.Forms pieces for an exercise screen: a trophy overlay that animates briefly, a
 * tip box with an optional speaker icon that plays a sound, and a top bar with a back arrow,
 * answer marks, a two-error indicator and a hint button. Each piece is first added to a caller's
 * Grid by its Add method, and its later calls (ShowPokal, updatePoints, updateErrors) reuse the
 * fields set there. All tip holders share one static hint player. Sounds, going back and leaving
 * the part all run through Globals.mp.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

using Xamarin.Forms;

using Plugin.SimpleAudioPlayer;


namespace TorneVex
{
    public class PokalHolder
    {
        Grid pokalHolder;
        Image pokalImg;

        public PokalHolder()
        {

        }

        /// <summary>
        /// Each call makes a new holder and image and replaces the earlier references. The holder
        /// starts hidden, so only ShowPokal shows it, and ShowPokal needs this method to have run
        /// first.
        /// </summary>
        public void AddPokal(Grid gr)
        {
            pokalHolder = new Grid();

            pokalImg = new Image
            {
                Source = ImageSource.FromResource("TorneVex.Interface.pokal.png"),
            };
            pokalHolder.Children.Add(pokalImg);
            gr.Children.Add(pokalHolder);
            pokalHolder.IsVisible = false;
        }

        /// <summary>
        /// The image shrinks to 0.1 in 10 ms while hidden, then shows, grows to 0.8 over 500 ms,
        /// stays for 1000 ms and hides again, about 1.5 s in all. Being async void, callers cannot
        /// await the end.
        /// </summary>
        public async void ShowPokal()
        {

            await pokalImg.ScaleTo(.1, 10);
            pokalHolder.IsVisible = true;
            await pokalImg.ScaleTo(.8, 500);
            await Task.Delay(1000);
            pokalHolder.IsVisible = false;
        }
    }

	public class TipHolder
	{
		ISimpleAudioPlayer player;
		static ISimpleAudioPlayer hintSnd;
		Forms9Patch.Label lbl;

		/// <summary>
		/// Both services are resolved when the holder is constructed, and only the Android path in
		/// playSound uses them.
		/// </summary>
		IFileHelper ifh = DependencyService.Get<IFileHelper>();
		IPlaySimpleSound ipSS = DependencyService.Get<IPlaySimpleSound>();

		public TipHolder()
		{

		}

		/// <summary>
		/// tipStr and tipStrUrl must not be null, since both are read through Length. player takes
		/// the shared instance; hintSnd is a separate player used for hints, made once and shared by
		/// every tip holder.
		/// </summary>
		public void AddTip(Grid gr, string tipStr, string tipStrUrl)
		{
			var s = Globals.getScale();

			player = CrossSimpleAudioPlayer.Current;
			hintSnd = hintSnd ?? CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();

			var tipsHolder = new Grid
			{
				Margin = new Thickness(0, 0, 0, 5*s),
				VerticalOptions = LayoutOptions.End,
				HorizontalOptions = LayoutOptions.Fill,
			};

			var bgLayer = new Forms9Patch.Frame
			{
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Fill,
				Padding = new Thickness(10*s, 5*s, 5*s, 5*s),
				BackgroundColor = Color.White,
				OutlineColor = Color.Silver,
				OutlineRadius = 5*(float)s,
				OutlineWidth = 2*(float)s
			};

			// Longer tips get smaller text: 50 characters gives 14*s, 81 gives 12*s, and exactly
			// 40 stays at 16*s because the tests are strictly greater than.
			var fontSz = 16*s;
			if (tipStr.Length > 80) {
				fontSz = 12*s;
			} else if (tipStr.Length > 40) {
				fontSz = 14*s;
			}

			lbl = new Forms9Patch.Label
			{
				Text = tipStr,
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center,
				FontSize = fontSz
			};

			bgLayer.Content = lbl;
			tipsHolder.Children.Add(bgLayer);

			// The speaker icon and its tap handler appear only for a URL longer than two
			// characters; shorter values give a text-only tip.
			if (tipStrUrl.Length > 2)
			{
				var sndGesture = new TapGestureRecognizer();
				sndGesture.Tapped += (sender, e) =>
				{
					// Any exception from playSound, including a failed Android path lookup,
					// becomes an alert, and the alert's task is not awaited.
					try {

						playSound(tipStrUrl);
					} catch (Exception) {
						Application.Current.MainPage.DisplayAlert("Alert", "Ljudet saknas", "OK");
					}

				};

				var sndImg = new Image
				{
					Source = ImageSource.FromResource("TorneVex.Interface.sound.png"),
					HorizontalOptions = LayoutOptions.End,
					VerticalOptions = LayoutOptions.Center,
					HeightRequest = 70*s,
					WidthRequest = 70*s,
				};
				sndImg.GestureRecognizers.Add(sndGesture);

				// The frame's 40*s right margin and the label's 30*s right margin keep the text
				// clear of the 70*s icon, which shares the grid cell and is aligned to its end.
				bgLayer.Margin = new Thickness(10*s, 0, 40*s, 0);
				lbl.Margin = new Thickness(0, 0, 30*s, 0);
				tipsHolder.Children.Add(sndImg);
			}

			gr.Children.Add(tipsHolder);
		}

		private void playSound(string snUrl)
		{
			if (Globals.isAndroid)
			{
				// Android plays from a local copy, so the part after "snds/" is mapped under
				// Hej1_Media. A URL without "snds/" makes urlParts[1] throw, and the tap handler
				// turns that into the missing-sound alert.
				var urlParts = snUrl.Split(new string[] { "snds/" }, StringSplitOptions.None);
				var findUrl = "Hej1_Media/" + urlParts[1];

				var url = ifh.GetLocalFilePath(findUrl);
				ipSS.initPlayers(url);
			} else {
				// hintSnd is static, so every tip holder loads its sound into the same player.
				hintSnd.Load(snUrl);
				hintSnd.Play();
			}
		}
	}

	public class TopBar
	{
		Grid grGoBack;
		Image gb0;
		Image gb1;
		Image gb2;
		public Image tipsBtn;

		public double scale;
		StackLayout pointHolder;
		Grid singlePoint;
		List<Image> singlePoints;
		int numErrors;

		public TopBar()
		{
		}

		// TOPBAR
		public void AddTopBar(Grid gr)
		{
			// scale is kept in a field because showPoints reads it later, so AddTopBar must run
			// before showPoints, which also needs pointHolder.
			scale = Globals.getScale();

			var tapGestureRecognizer = new TapGestureRecognizer();
			tapGestureRecognizer.Tapped += (s, e) =>
			{
				Globals.mp.PopPart();
			};

			var tBar = new StackLayout
			{
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.FromRgba(255, 255, 255, 70),
				Orientation = StackOrientation.Horizontal,
				Margin = new Thickness(15*scale, 10*scale, 15*scale, 0),
			};

			var leftNavArrow = new Image
			{
				Source = "Hej1_Media/Theme_Icons/" + Globals.backIcon,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Start,
				HeightRequest = 70*scale,
				WidthRequest = 70*scale,
				Margin = new Thickness(-10*scale, -15*scale, 0, -15*scale),

			};

			leftNavArrow.GestureRecognizers.Add(tapGestureRecognizer);


			pointHolder = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,

				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Start,
				HeightRequest = 30*scale,
				Padding = 0,

			};


			singlePoint = new Grid
			{
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Start,
				HeightRequest = 50*scale,

			};

			var wrongStreckImg = new Image
			{
				Source = ImageSource.FromResource("TorneVex.Interface.poangStreck_Single.png"),

			};

			var rightStreckImg = new Image
			{
				Source = ImageSource.FromResource("TorneVex.Interface.poangStreck_Single_Correct.png"),
				IsVisible = false
			};

			singlePoint.Children.Add(wrongStreckImg);
			singlePoint.Children.Add(wrongStreckImg);

			// The three images stack in one cell. gb0 is the base, and gb1 and gb2 are shown over
			// it as errors build up.
			grGoBack = new Grid
			{
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Start,
				HeightRequest = 50*scale,
				Margin = new Thickness(5*scale, 0, 0, 0)

			};

			gb0 = new Image
			{
				Source = ImageSource.FromResource("TorneVex.Interface.2fel.png"),


			};

			gb1 = new Image
			{
				Source = ImageSource.FromResource("TorneVex.Interface.2fel_1.png"),
				IsVisible = false

			};
			gb2 = new Image
			{
				Source = ImageSource.FromResource("TorneVex.Interface.2fel_2.png"),
				IsVisible = false

			};
			
			grGoBack.Children.Add(gb0);
			grGoBack.Children.Add(gb1);
			grGoBack.Children.Add(gb2);

			tipsBtn = new Image
			{
				Source = ImageSource.FromResource("TorneVex.Interface.HelpButton1.png"),
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.EndAndExpand,
				HeightRequest = 65*scale,
				WidthRequest = 65*scale,
				Margin = new Thickness(0, -10*scale, -10*scale, -10*scale)

			};



			tBar.Children.Add(leftNavArrow);
			tBar.Children.Add(pointHolder);
			// The go-back indicator and the hint button are added only when their flags are set.
			// tipsBtn is public, so the caller attaches its own handling.
			if (Globals.showGoBack) {
				tBar.Children.Add(grGoBack);
			}
			if (Globals.showHint) {
				tBar.Children.Add(tipsBtn);
			}

			gr.Children.Add(tBar);

		}

		void BackButtonClicked(object sender, EventArgs args)
		{
			Globals.mp.PopPart();
		}

		/// <summary>
		/// n is 1-based: the first correct answer turns singlePoints[0] green. showPoints must have
		/// run first with at least n marks; maxNum is not used here.
		/// </summary>
		public void updatePoints(int n, int maxNum)
		{
			Globals.mp.playRightSound();

			// For example, n = 3 recolours singlePoints[2]; the right-answer sound plays before
			// the mark changes.
			singlePoints[n-1].Source = ImageSource.FromResource("TorneVex.Interface.poangStreck_Single_Correct.png");
		}

		public void showPoints(int ant)
		{
			// Each call starts a new list but adds to pointHolder without clearing it, so the list
			// holds only the marks from the latest call.
			singlePoints = new List<Image>();
			for (var i = 0; i < ant; i++) {
				var wrongStreckImg = new Image
				{
					Source = ImageSource.FromResource("TorneVex.Interface.poangStreck_Single.png"),
					Margin = new Thickness(1*scale, 1*scale, 0, 1*scale),
					Aspect = Aspect.AspectFit,
					WidthRequest = 5*scale

				};
				singlePoints.Add(wrongStreckImg);

				pointHolder.Children.Add(wrongStreckImg);

			}
		}

		/// <summary>
		/// When showGoBack is off, this always returns true and numErrors stays unchanged. When it
		/// is on, the first error shows gb1, and the second shows gb2 and returns false. A third
		/// error makes numErrors 3 and returns true again.
		/// </summary>
		public bool updateErrors()
		{
			Globals.mp.playWrongSound();
			var keepGoing = true;
			if (Globals.showGoBack) {

				gb1.IsVisible = true;
				numErrors++;
				if (numErrors == 2) {

					gb2.IsVisible = true;
					keepGoing = false;
				}
				updateGoBackErrors(numErrors);
			}
			return keepGoing;
		}

		/// <summary>
		/// On n = 2 it waits 1500 ms and then calls sendBackToModel. Because it is async void,
		/// updateErrors has already returned false by then.
		/// </summary>
		public async void updateGoBackErrors(int n)
		{
			if (n == 2)
			{
				await Task.Delay(1500);
				Globals.mp.sendBackToModel();
			}
		}
	}
}
