/*
 * A details-view ListView for real-time sessions, built from the shared colNames array. Its
 * columns are keyed by name so that ConvertToListViewItem can place each ListViewItemRtdSession
 * value by column key rather than by position. Columns with a non-null Tag are treated as fixed:
 * stretching and auto-resizing skip them, and user width changes to them are cancelled. Clicking a
 * header toggles it between a narrow width and its header width. WndProc watches window messages
 * to raise OnScroll, and SetTag raises OnTagChange with PauseLabel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XrtConfigurationTool.Properties;
using System.Drawing;

namespace SollaTra.RealTimeDisplay
{
    class ListViewRtdSession : ListView
    {
        #region Events
        /// <summary>
        /// Backing delegate for OnScroll; WndProc invokes it directly.
        /// </summary>
        private EventHandler eh;
        public event EventHandler OnScroll
        {
            // Lock-free subscribe: read the current delegate, build the combined one, and store it
            // only if the field still holds what was read. If another thread changed the field in
            // between, CompareExchange returns the newer value and the loop retries, so no handler
            // is lost.
            add
            {
                EventHandler teml;
                EventHandler templ0;
                do
                {
                    teml = eh;
                    EventHandler temp = (EventHandler)Delegate.Combine(teml, value);
                    templ0 = System.Threading.Interlocked.CompareExchange(ref eh, temp, teml);
                } while (templ0 != teml);
            }
            // Uses the same compare-and-swap retry as add, but removes the handler instead of
            // combining it.
            remove
            {
                EventHandler teml;
                EventHandler templ0;
                do
                {
                    teml = eh;
                    EventHandler temp = (EventHandler)Delegate.Remove(teml, value);
                    templ0 = System.Threading.Interlocked.CompareExchange(ref eh, temp, teml);
                }
                while (templ0 != teml);
            }
        }

        /// <summary>
        /// Backing delegate for OnTagChange, which only SetTag raises.
        /// </summary>
        private EventHandler eh2;
        public event EventHandler OnTagChange
        {
            add
            {
                EventHandler teml;
                EventHandler templ0;
                do
                {
                    teml = eh2;
                    EventHandler temp = (EventHandler)Delegate.Combine(teml, value);
                    templ0 = System.Threading.Interlocked.CompareExchange(ref eh2, temp, teml);
                } while (templ0 != teml);
            }
            remove
            {
                EventHandler teml;
                EventHandler templ0;
                do
                {
                    teml = eh2;
                    EventHandler temp = (EventHandler)Delegate.Remove(teml, value);
                    templ0 = System.Threading.Interlocked.CompareExchange(ref eh2, temp, teml);
                }
                while (templ0 != teml);
            }
        }
        #endregion

        /// <summary>
        /// Shared column order. GetColumns uses these strings as both header text and column key,
        /// and ListViewItemRtdSession indexes its sub-items by position in this array. The entries
        /// must not be reordered without updating those indices.
        /// </summary>
        public static string[] colNames = new String[] {ColNames.SessionID, ColNames.TimeStamp, ColNames.SessionType, ColNames.SourceID, ColNames.TargetID,
                                                 ColNames.PeerSlot, ColNames.SessionState, ColNames.SessionDescription, ColNames.ShutdownReason, ColNames.ShutdownDescription,
                                                 ColNames.RunTime, ColNames.PendingTime};

        public ListViewRtdSession()
        {
            // Double-buffered painting limits flicker when rows change often. EnableNotifyMessage
            // makes the control pass messages to OnNotifyMessage.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.EnableNotifyMessage, true);
            // The image list is attached first, so the ImageIndex 0 that GetColumns gives every
            // header refers to a loaded image.
            SetupColumnImages();
            SetupColumnHeaders();

            this.ColumnWidthChanging += new ColumnWidthChangingEventHandler(ListViewRtdSession_ColumnWidthChanging);
            this.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left) | AnchorStyles.Right)));
            this.Location = new System.Drawing.Point(12, 34);
            MultiSelect = false;

            // Events
            this.ColumnClick += new ColumnClickEventHandler(ListViewRtdSession_ColumnClick);
            this.SizeChanged += new EventHandler(ListViewRtdSession_SizeChanged);
        }

        void ListViewRtdSession_SizeChanged(object sender, EventArgs e)
        {
            AutoStretchColumns();
        }

        /// <summary>
        /// Spreads 95% of the control width equally over the columns whose Tag is null. For
        /// example, Width 1000 gives 950, and with all 12 columns untagged each gets 79. When the
        /// first column is TimeStamp and the usable width exceeds 700, that column is pinned to 150
        /// and the rest share what remains: 800 over 11 columns gives 72 each.
        /// </summary>
        public void AutoStretchColumns()
        {
            int total_width = (int)(Width * 0.95);
            int num_cols = 0;
            foreach (ColumnHeader col in Columns)
            {
                if (col.Tag == null)
                    num_cols++;
            }
            int col_size = total_width / num_cols;

            int start_col = 0;
            if (Columns[0].Text == ColNames.TimeStamp && total_width > 700)
            {
                Columns[0].Width = 150;
                total_width -= 150;
                // The pre-decrement removes the TimeStamp column from the count before dividing,
                // and start_col makes the loop below skip that column.
                col_size = total_width / --num_cols;
                start_col++;
            }

            for (int i = start_col; i < Columns.Count; i++)
            {
                if (Columns[i].Tag == null)
                    Columns[i].Width = col_size;
            }
        }

        /// <summary>
        /// The collapsed or expanded state lives in the header's ImageIndex. Index 0 means
        /// expanded, so a click shrinks the column to 30 and switches it to image 1. Any other
        /// index restores the width needed for the header text and returns the column to image 0.
        /// </summary>
        private void ListViewRtdSession_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ColumnHeader tempCH = Columns[e.Column];
            if (tempCH.ImageIndex == 0)
            {
                tempCH.Width = 30;
                tempCH.ImageIndex = 1;
            }
            else
            {
                tempCH.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                tempCH.ImageIndex = 0;
            }
        }

        /// <summary>
        /// Unlike the header-click toggle, this skips columns with a non-null Tag, so fixed widths
        /// stay as they were set.
        /// </summary>
        public void AutoResizeAllColumns(ColumnHeaderAutoResizeStyle resizeStyle)
        {
            foreach (ColumnHeader col in Columns)
            {
                if (col.Tag == null)
                    col.AutoResize(resizeStyle);
            }
        }

        private void SetupColumnImages()
        {
            ImageList icons = new ImageList();
            icons.Images.Add(Resources.FillLeftHS);
            icons.Images.Add(Resources.FillRightHS);
            SmallImageList = icons;
        }

        /// <summary>
        /// Set when a scroll message arrives with WParam 8, and cleared once the follow-up message
        /// raises the false scroll event.
        /// </summary>
        private bool flag = false;

        /// <summary>
        /// base.WndProc runs first, so the list has already handled the message before subscribers
        /// are told.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            if (m.Msg == 0x0115 || m.Msg == 0x0114)
            {
                // Only the exact WParam values 5 and 8 are acted on. Value 5 raises OnScroll with
                // true at once, while 8 defers a false event to a later message.
                switch ((int)m.WParam)
                {
                    case 5:
                        if (eh != null)
                            eh(this, new ScrollEventArgs(true));
                        break;
                    case 8:
                        flag = true;
                        break;
                }
            }

            // flag is kept across messages, so the false event is raised on the 0x2a2 that follows
            // a scroll with WParam 8.
            if (m.Msg == 0x2a2 && flag)
            {
                flag = false;
                if (eh != null)
                    eh(this, new ScrollEventArgs(false));
            }
        }

        public Label PauseLabel;

        /// <summary>
        /// Tag always takes the new value. The event fires only when a handler is attached and
        /// PauseLabel has been set, and it passes both to TagEventArgs.
        /// </summary>
        public void SetTag(bool b)
        {
            Tag = b;
            if (eh2 != null && PauseLabel != null)
                eh2(this, new TagEventArgs(PauseLabel, b));
        }

        /// <summary>
        /// The stored row is a fresh copy, not the ListViewItemRtdSession itself, so later
        /// ProcessSession calls on the original do not change the displayed row.
        /// </summary>
        public void InsertRtdItem(int index, ListViewItemRtdSession item)
        {
            Items.Insert(index, ConvertToListViewItem(item));
        }

        public void AddRtdItem(ListViewItemRtdSession item)
        {
            Items.Add(ConvertToListViewItem(item));
        }

        /// <summary>
        /// Builds a plain item sized by colNames, then writes each value at the index of the column
        /// whose key matches its name. A value whose column key is absent is skipped, so columns
        /// can be reordered or removed without mixing up cells.
        /// </summary>
        private ListViewItem ConvertToListViewItem(ListViewItemRtdSession item)
        {
            ListViewItem o = new ListViewItem();
            o.SubItems.AddRange(colNames);
            o.Name = item.Name;

            int i = -1;
            // SessionId
            if ((i = Columns.IndexOfKey(ColNames.SessionID)) != -1)
                o.SubItems[i].Text = item.SessionId;

            // TimeStamp
            if ((i = Columns.IndexOfKey(ColNames.TimeStamp)) != -1)
                o.SubItems[i].Text = item.TimeStamp;

            // SessionType
            if ((i = Columns.IndexOfKey(ColNames.SessionType)) != -1)
                o.SubItems[i].Text = item.SessionType;

            // SourceId
            if ((i = Columns.IndexOfKey(ColNames.SourceID)) != -1)
                o.SubItems[i].Text = item.SourceId;

            // TargetId
            if ((i = Columns.IndexOfKey(ColNames.TargetID)) != -1)
                o.SubItems[i].Text = item.TargetId;

            // SlotNum
            if ((i = Columns.IndexOfKey(ColNames.PeerSlot)) != -1)
                o.SubItems[i].Text = item.PeerSlot;

            // SessionState
            if ((i = Columns.IndexOfKey(ColNames.SessionState)) != -1)
                o.SubItems[i].Text = item.SessionState;

            // SessionDescription
            if ((i = Columns.IndexOfKey(ColNames.SessionDescription)) != -1)
                o.SubItems[i].Text = item.SessionDescription;

            // ShutdownReason
            if ((i = Columns.IndexOfKey(ColNames.ShutdownReason)) != -1)
                o.SubItems[i].Text = item.ShutdownReason;

            // ShutdownDescription
            if ((i = Columns.IndexOfKey(ColNames.ShutdownDescription)) != -1)
                o.SubItems[i].Text = item.ShutdownDescription;

            // RunTime
            if ((i = Columns.IndexOfKey(ColNames.RunTime)) != -1)
                o.SubItems[i].Text = item.RunTime;

            // PendingTime
            if ((i = Columns.IndexOfKey(ColNames.PendingTime)) != -1)
                o.SubItems[i].Text = item.PendingTime;

            // The colour and the Tag (the source session) travel with the copy, so the row keeps
            // its state colour and can be traced back to its session.
            o.BackColor = item.BackColor;
            o.Tag = item.Tag;

            return o;
        }

        /// <summary>
        /// A non-null column Tag locks that column: the new width is reset to the current one and
        /// the change is cancelled.
        /// </summary>
        void ListViewRtdSession_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (Columns[e.ColumnIndex].Tag != null)
            {
                e.NewWidth = Columns[e.ColumnIndex].Width;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Clear first removes any existing items and columns, so calling this again rebuilds the
        /// headers from colNames.
        /// </summary>
        private void SetupColumnHeaders()
        {
            Clear();
            View = View.Details;
            this.Columns.AddRange(GetColumns(colNames));
        }

        private ColumnHeader[] GetColumns(string[] colNames)
        {
            ColumnHeader[] ch = new ColumnHeader[colNames.Length];
            for (int i = 0; i < ch.Length; i++)
            {
                ch[i] = new ColumnHeader();
                ch[i].Text = colNames[i];
                ch[i].Name = colNames[i];
                ch[i].ImageIndex = 0;

                // Column 0 keeps the default ColumnHeader width; the others get fixed starting
                // widths, which AutoStretchColumns overrides when the control is resized.
                switch (i)
                {
                    case 0: // Session Id
                        continue;
                    case 1: // Time Stamp
                        ch[i].Width = 120;
                        continue;
                    case 2: // Session Type
                        ch[i].Width = 120;
                        continue;
                    case 3: // Source Id
                        ch[i].Width = 90;
                        continue;
                    case 4: // Target Id
                        ch[i].Width = 90;
                        continue;
                    case 5: // Peer Slot
                        ch[i].Width = 90;
                        continue;
                    case 6: // Session State
                        ch[i].Width = 110;
                        continue;
                    case 7: // Session Description
                        ch[i].Width = 150;
                        continue;
                    case 8: // Shutdown Reason
                        ch[i].Width = 130;
                        continue;
                    case 9: // Shutdown Description
                        ch[i].Width = 150;
                        continue;
                    case 10: // Run Time
                        ch[i].Width = 100;
                        continue;
                    case 11: // Pending Time
                        ch[i].Width = 100;
                        continue;
                    default: // Default
                        continue;
                }
            }
            return ch;
        }

        /// <summary>
        /// This is called for each message only because the constructor enabled
        /// EnableNotifyMessage.
        /// </summary>
        protected override void OnNotifyMessage(Message m)
        {
            //Filter out the WM_ERASEBKGND message 0x14
            if (m.Msg != 0x14)
            {
                base.OnNotifyMessage(m);
            }
        }
    }
}
