/*
 * Plain property holders with no logic that pair Forms9Patch frames and Xamarin.Forms stack
 * layouts with ids, texts and coordinates. An O5bDrag can point to an O5bDrop through onObject,
 * and an O5bDrop holds a frame in dragOnObject.
 */
using Forms9Patch;
using Xamarin.Forms;
using Frame = Forms9Patch.Frame;

namespace TorneVex.Parts
{
    public class O5bDrop
    {
        public Frame dropFrame { get; set; }
        public Frame dragOnObject { get; set; }

        public bool correct { get; set; }
        public string dropId { get; set; }
        public string corrStr { get; set; }
        public StackLayout dropStack { get; set; }
        public StackLayout dropLine { get; set; }
        public double internY { get; set; }
    }

    public class O5bDrag
    {
        public Frame dragframe { get; set; }
        public string txt { get; set; }
        public double origX { get; set; }
        public double origY { get; set; }
        public string dragId { get; set; }
        public bool isOnObject { get; set; } // if drag is dropped in an object
        /// <summary>
        /// Set independently of isOnObject; neither class keeps the two in step.
        /// </summary>
        public O5bDrop onObject { get; set; }
        public string corrStr { get; set; }
    }

    public class O5bSentence
    {
        public string orgTxt { get; set; }      //  original text in sentence
        /// <summary>
        /// Frames stored beside the text, with no link to any O5bDrag or O5bDrop.
        /// </summary>
        public Frame dragframe { get; set; }
        public Frame dropframe { get; set; }

        public string questTxt { get; set; }
    }
}
