using System.Collections.Generic;

using Xamarin.Forms;

namespace TorneVex
{
    /// <summary>
    /// Data holder for one chapter: a name, a numeric id, an icon and its list of Part items.
    /// </summary>
    public class Chapter { 
		public string chp_namn { get; set; }
        public int id {get; set;}
        public string chp_ico {get; set;}
        public List<Part> Parts { get; set; }
    }

    /// <summary>
    /// Data holder for one exercise part of a chapter: its tip text and sound ("" for none), whether
    /// the top bar shows the go-back crosses and the hint button, and its pages.
    /// </summary>
    public class Part
    {
        public string tip { get; set; }
        public string tipSnd { get; set; }
        public bool showGoBack { get; set; }
        public bool showHint { get; set; }
        public List<Parts.O6Page> pages { get; set; }
    }

	/// <summary>
	/// Data holder for one theme, with every field stored as a string, isActive and myId included.
	/// </summary>
	public class Tema
	{
		public string namn { get; set; }
		public string src { get; set; }
        public string ico { get; set; }
        public string alphaIco { get; set; }
        public string isActive { get; set; }
        public string myId { get; set; }
	}
}
