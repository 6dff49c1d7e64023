/*
 * Two EventArgs subclasses that carry values to event handlers through public fields set once in
 * their constructors. One carries a scrolling flag; the other carries a WinForms Label with a
 * boolean value.
 */
using System;
using System.Windows.Forms;

namespace SollaTra.RealTimeDisplay
{
    public class ScrollEventArgs : EventArgs
    {
        public bool IsScrolling;

        public ScrollEventArgs(bool isScrolling)
        {
            this.IsScrolling = isScrolling;
        }
    }

    public class TagEventArgs : EventArgs
    {
        public Label PauseLabel;
        public bool TagValue;

        public TagEventArgs(Label pauseLabel, bool tagValue)
        {
            this.PauseLabel = pauseLabel;
            this.TagValue = tagValue;
        }
    }
}
