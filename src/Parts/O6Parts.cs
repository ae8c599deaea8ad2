/*
 * Plain property holders with no behaviour: a drop object holds a target frame and the frame
 * placed on it, a drag object holds its frame, two coordinates and the drop object it sits on, and
 * a page groups lists of both with strings, frames and labels.
 */
using System.Collections.Generic;

namespace TorneVex.Parts
{
    public class O6DropObject
    {
        public Forms9Patch.Frame dropFrame { get; set; }
        public Forms9Patch.Frame dragOnObject { get; set; }
        public bool correct { get; set; }

        public string dropId { get; set; }

        public string corrStr { get; set; }
    }

    public class O6DragObject
    {
        public Forms9Patch.Frame dragframe { get; set; }
        public double origX { get; set; }
        public double origY { get; set; }
        public string dragId { get; set; }
        public bool isOnObject { get; set; }

        /// <summary>
        /// Calling code sets this link; these classes do not keep it in step with isOnObject or
        /// with the drop object's dragOnObject.
        /// </summary>
        public O6DropObject onObject { get; set; }

        public string corrStr { get; set; }

    }

    public class O6Page
    {
        public string Snd { get; set; }
        public List<string> stringList { get; set; }
        public bool IsSentence { get; set; }
        /// <summary>
        /// No property has an initializer, so every list on a new page is null until assigned.
        /// </summary>
        public List<O6DropObject> dropObjects { get; set; }
        public List<O6DragObject> dragObjects { get; set; }
        public List<Forms9Patch.Frame>addedDropFrames { get; set; }
        public List<Forms9Patch.Frame> addedDragFrames { get; set; }
        
        public List<Xamarin.Forms.Label> hintLabels { get; set; }

    }
}
