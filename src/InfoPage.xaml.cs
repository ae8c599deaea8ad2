/*
 * Shows one of three fixed information screens, chosen by the string passed to the constructor: an
 * about text, a list of ten themes with their sections, or a guide to working with the exercises.
 * The constructor fills a title label with plain text and a content label with HTML markup, after
 * InitializeComponent has created both. OnAppearing pads the main container by the iOS safe-area
 * insets each time the page appears. ExitClicked closes the page by popping it off the modal
 * navigation stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using LabelHtml.Forms.Plugin.Abstractions;
using Xamarin.Forms.Xaml;

namespace TorneVex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoPage : ContentPage
    {
        /// <summary>
        /// The type argument selects the text. Exactly "info" gives the about text and exactly
        /// "innehall" gives the theme contents. Every other value, including null or a differently
        /// cased "Info", falls through to the usage guide, because == compares strings ordinally
        /// and case-sensitively.
        /// </summary>
        public InfoPage(string type)
        {
            // Must run first: it creates lblTitl, lblCont and stMain from the XAML, and every
            // branch below dereferences lblTitl and lblCont.
            InitializeComponent();

			if(type == "info") {
				// The title is plain text; only lblCont is given markup.
				lblTitl.Text = "Om branelor.example";
				// The body is built as HTML markup, here an unordered list with one li per
				// paragraph. It shows as formatted text only if lblCont renders HTML. Each branch
				// declares its own local txt and assigns it to lblCont once at the end.
				string txt = "<ul>";
				txt += "<li>Branelor.example förvaltas av länsstyrelsen i Västra Götalands län genom informationsverige.se – guiden till svenska samhället. Malmö Stad har överlämnat verktyget branelor.example till Länsstyrelsen i Västra Götalands län så att det ska fortsätta vara tillgängligt i hela Sverige.<br /></li>";
				txt += "<li>De som utvecklat det pedagogiska innehållet i Branelor heter Sara Lindqvist och Eva Nordin. De är legitimerade sfi-lärare och arbetar på Komvux Malmö Sfi. Sara har arbetat med sfi sedan 1992 och arbetar sedan 2014 som förstelärare. Eva har arbetat med sfi sedan 2019. Design och grafik till Branelor är utvecklat av BrariDor..<br /></li>";
				txt += "<li>Branelor 1, webb finansierades av Skolverket och de tillhörande apparna av Länsstyrelsen i Västra Götalands län. Branelor 2 finansierades av Asyl-, migrations- och integrationsfonden (AMIF) och Malmö stad.  Branelor 3-4 finansieras av Eu/Europeiska Socialfonden och Malmö stad.<br /></li>";
				txt += "<li>Branelor uppstod 2013 då Sara och hennes dåvarande kollega Karin Ek, upplevde ett behov av att tillhandahålla fler träningsmöjligheter för sina icke läs- och skrivkunniga elever. De ville ge eleverna en digital möjlighet att laborera med språket, träna ordkunskap och sin läs- och skrivförmåga flexibelt under och efter skoltid.<br /></li>";
				txt += "<li>Branelor är på inget vis ett försök till distansutbildning utan just en möjlighet för användarna att fortsätta träna språkligt så mycket som möjligt på ett sätt som är flexibelt och möjligt att individanpassa. Verktyget ska ge möjlighet till språkträning både inom och utom skolverksamhet.<br /></li>";
				txt += "<li>•\tMålet är att tillhandahålla digitala verktyg med ett funktionellt språk och därför stannar verktyget aldrig på ordnivå utan bygger vidare till fraser. De olika momenten inom varje område börjar alltid med minst en modell som man ska lyssna på och som man uppmanas att säga efter. Därefter följer ett antal övningar; olika i antal efter vad som ska tränas. Verktygen ska vara så lättnavigerade som möjligt.<br /></li>";
				txt += "<li>•\tVad gäller läs- och skrivinlärning tränar man alltid med ordens och frasernas betydelse innan man arbetar med läs- och skrivmoment.<br /></li>";
				txt += "</ul>";

                // Assigned once after the whole string is built, so the label's text changes a
                // single time rather than after every appended item.
                lblCont.Text = txt;
			} else if(type == "innehall") {
				// Lists the themes in order, Tema 1 to Tema 10, each with its own numbered list of
				// sections.
				lblTitl.Text = "Innehåll i Branelor 1";
				// Each theme follows one pattern: a bold heading ending in a line break, then an
				// ordered list of its sections, then a br for spacing before the next heading.
				// Numbering restarts at 1 for each theme, because every theme opens a new ol.
				string txt = "<b>Tema 1, Bostad</b><br />";
				txt += "<ol>";
				txt += "<li>Olika former för boende (villa, radhus, lägenheten)</li>";
				txt += "<li>Var bor du? Trivs du?</li>";
				txt += "<li>Hur stor lägenhet har du?</li>";
				txt += "<li>Vilken våning bor du på?</li>";
				txt += "<li>Huset(hiss, balkong, tvättstuga etc)</li>";
				txt += "<li>Rummen</li>";
				txt += "<li>Möbler, inredning</li>";
				txt += "<li>Problem i lägenheten</li>";
				txt += "<li>Text, inkl uppgifter</li>";
				txt += "</ol>";
				txt += "<br />";

				txt += "<b>Tema 2, Kläder</b><br />";
				txt += "<ol>";
				txt += "<li>Damkläder</li>";
				txt += "<li>Herrkläder</li>";
				txt += "<li>Färger</li>";
				txt += "<li>Var har ni...? Till höger, till vänster, rakt fram</li>";
				txt += "<li>För stor, för liten</li>";
				txt += "<li>Vad kostar den här? Kort/ kontant</li>";
				txt += "<li>Byta, lämna tillbaka</li>";
				txt += "<li>Text, inkl uppgifter</li>";
				txt += "</ol>";
				txt += "<br />";

				txt += "<b>Tema 3, Bas</b><br />";
				txt += "<ol>";
				txt += "<li>Presentationsfraser</li>";
				txt += "<li>Alfabetet</li>";
				txt += "<li>Vokaler</li>";
				txt += "<li>Konsonanter</li>";
				txt += "<li>Tal 0 - 19</li>";
				txt += "<li>Tiotal, hundra, tusen</li>";
				txt += "<li>Vardagsfraser</li>";
				txt += "<li>Väder</li>";
				txt += "<li>Blankett</li>";
				txt += "</ol>";
				txt += "<br />";

				txt += "<b>Tema 4, Mat</b><br />";
				txt += "<ol>";
				txt += "<li>Matvaror</li>";
				txt += "<li>Drycker</li>";
				txt += "<li>Frukt</li>";
				txt += "<li>Grönsaker</li>";
				txt += "<li>Jag äter, jag dricker</li>";
				txt += "<li>Jag tycker om / Jag tycker inte om</li>";
				txt += "<li>Hungrig, mätt, törstig</li>";
				txt += "<li>Pengar</li>";
				txt += "<li>Kvitto</li>";
				txt += "</ol>";
				txt += "<br />";

				txt += "<b>Tema 5, Familj</b><br />";
				txt += "<ol>";
				txt += "<li>Civilstånd</li>";
				txt += "<li>Har du barn?</li>";
				txt += "<li>Har du syskon?</li>";
				txt += "<li>Familjeträdet</li>";
				txt += "<li>Text, inkl uppgifter</li>";
				txt += "</ol>";
				txt += "<br />";

				txt += "<b>Tema 6, Kroppen</b><br />";
				txt += "<ol>";
				txt += "<li>Kroppsdelar</li>";
				txt += "<li>Ansiktet</li>";
				txt += "<li>Åkommor</li>";
				txt += "<li>Boka tid</li>";
				txt += "<li>På apoteket</li>";
				txt += "<li>Text, inkl uppgifter</li>";
				txt += "</ol>";
				txt += "<br />";

				txt += "<b>Tema 7, Tid</b><br />";
				txt += "<ol>";
				txt += "<li>Veckodagar</li>";
				txt += "<li>Månader</li>";
				txt += "<li>Datum</li>";
				txt += "<li>Klockan; heltimme</li>";
				txt += "<li>Klockan; halvtimme</li>";
				txt += "<li>Klockan; kvart över</li>";
				txt += "<li>Klockan; kvart i</li>";
				txt += "<li>Dygnet(på morgonen etc)</li>";
				txt += "<li>Vad gör du? (verb)</li>";
				txt += "<li>Text</li>";
				txt += "</ol>";
				txt += "<br />";

				txt += "<b>Tema 8, Jobb</b><br />";
				txt += "<ol>";
				txt += "<li>Yrken</li>";
				txt += "<li>Vad vill du arbeta med i framtiden?</li>";
				txt += "<li>Vad jobbar du med? Trivs du?</li>";
				txt += "<li>Arbetstider</li>";
				txt += "<li>Text</li>";
				txt += "</ol>";
				txt += "<br />";

				txt += "<b>Tema 9, SOS</b><br />";
				txt += "<ol>";
				txt += "<li>Brandkår, ambulans, polis</li>";
				txt += "<li>Det brinner!</li>";
				txt += "<li>Ambulans</li>";
				txt += "<li>Polis</li>";
				txt += "<li>Sammanfattning SOS</li>";
				txt += "</ol>";
				txt += "<br />";

				// The tenth theme is the last and has no trailing br, since nothing follows it.
				txt += "<b>Tema 10, Min stad</b><br />";
				txt += "<ol>";
				txt += "<li>Platser i staden</li>";
				txt += "<li>Var ligger...?</li>";
				txt += "<li>Vilken buss...? När går...?</li>";
				txt += "<li>Skyltar</li>";
				txt += "<li>Text</li>";
				txt += "</ol>";
                // Same single assignment as in the other branches, after all ten theme blocks are
                // appended.
                lblCont.Text = txt;
			} else {
				// Fallback branch: the usage guide, shown for any type that matched neither string
				// above.
				lblTitl.Text = "Arbeta med branelor.example";
				string txt = "<ul>";
				// Long items hold several paragraphs inside one li, separated by double br tags.
				// They display as a single bullet with blank lines between the paragraphs instead
				// of as separate bullets.
				txt += "<li>Vi har valt att göra startsidan i ett rutmönster. På den första startsidan väljer man vilken del av Branelor man vill arbeta med. Innehållet tar avstamp i sfi:s kursplan. Ur ett studieväg 1-perspektiv riktar sig Branelor 1 mot kurs A, Branelor 2 mot kurs B, Branelor 3 mot kurs C och slutligen Branelor 4 mot kurs D. Därmed inte sagt att Branelor enbart riktar sig mot studieväg 1. Tvärtom kan alla oavsett studiebakgrund använda våra verktyg och välja att använda eller bortse från våra stödstrukturer. <br /><br />Inom varje Branelor-del är varje ruta ingång till ett tema. Varje del innehåller tio teman, med olika antal övningar. Varje tema symboliseras av en bild. Då man trycker på en temaruta, kommer nya rutor fram. De nya rutorna visar vilka genvägar det aktuella temat innehåller. Med hjälp av dessa kan man välja om man vill börja från början i temat eller välja en specifik genväg. <br /><br />Varje sekvens börjar med en modell (symboliseras av ett kollegieblock) som man ska lyssna på och som man gärna kan säga efter. Vi vill vara säkra på att orden är kända innan läs- och skrivträningen och grammatikövningar tar vid. Längst ner på sidan finns ett grönt streck som visar hur långt i temat man har kommit. När man är inne i en övning och tränar, kan man när som helst återvända till startsidan genom att trycka på temasymbolen högst upp i vänster hörn.</li>"; 
				txt += "<li>Det finns tre knappar som återkommer i Branelor; lyssna-knapp, ok-knapp och hjälp-knapp. Genom lyssna-knappen (med en högtalare som symbol) kan man lyssna hur många gånger man vill och behöver. I vissa övningar är lyssna-knappen valbar, så att man kan välja om man vill ha ljudstöd eller inte. I andra övningar läses exemplet upp efter att man fullföljt övningen. I längre texter kan man följa var i texten datorn läser genom en färgmarkering. <br /><br /> När man har gjort en övning och känner sig klar, trycker man på ok-knappen för rättning. Man kan alltid tänka så länge man vill och behöver. Rättningen innebär att fel markeras med röd färg och rätt markeras med grön färg. Man har hur många chanser man vill att skriva rätt och trycka på ok-knappen. Man stannar kvar i en övning tills den blir rätt.<br /><br /> Om man behöver hjälp, trycker man på hjälpknappen (med en glödlampa som symbol). Då visas det rätta svaret under några sekunder. I vissa fall då det inte finns en hjälp-knapp, har vi ansett att övningen går att lösa med av rättningen och uteslutningsmetoden. Man kan trycka på hjälp-knappen hur många gånger man vill och behöver, och den kan användas som en förlaga för att klara av att skriva orden.  I vissa övningar gör hjälp-knappen att texten eller talet från modellen kommer tillbaka i ett pop-up-fönster. Genom dessa funktioner hoppas vi ha byggt bort risken att fastna i en övning som man tycker är svår.<br /></li>"; 
				txt += "<li>När man gör rätt hörs ett glatt ljud och på många övningar får man en grön pinne uppe i vänster hörn för varje rätt. När man gör fel hörs ett felljud och i några övningar får man ett rött kryss uppe i vänster hörn. I dessa fall kastas man tillbaka till modellen vid det andra krysset och får träna lite till. Vid övningens slut, kommer en pokal fram för att visa att man är klar.<br /></li>"; 
				txt += "</ul>";

                // As in the other branches, the whole list is assigned in one step after the
                // closing ul is appended.
                lblCont.Text = txt;
			}
        }

		/// <summary>
		/// Has the standard event-handler signature, with sender and event arguments unused. It
		/// removes the topmost page from the modal stack, so it returns to the previous screen as
		/// intended only when this page was shown with a modal push.
		/// </summary>
		void ExitClicked(object sender, System.EventArgs args)
		{
			Navigation.PopModalAsync();
		}

        /// <summary>
        /// Runs every time the page comes on screen, not only once, so the margin is read again
        /// whenever the page reappears.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // On<iOS>() gets the iOS-specific configuration of this page, and SafeAreaInsets()
            // returns its insets as a Thickness. Using that Thickness as the margin of stMain
            // keeps the content inside the area not covered by system bars or rounded screen
            // corners on iOS.
            stMain.Margin = On<Xamarin.Forms.PlatformConfiguration.iOS>().SafeAreaInsets();
        }
    }
}
