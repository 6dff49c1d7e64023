/*
 * Draws a row of equally sized label boxes across a bordered panel and animates their visibility
 * in one of four modes: fill-and-remove, blink, alternate or scan. On Load the row is built to fit
 * the panel's width, and only after that are panel resizes handled. Each resize pauses the
 * animation timer and restarts a 750 ms debounce timer; when that timer fires, boxes are added to
 * or removed from the right end of the row. The animation timer's ticks are marshaled onto the
 * control's UI thread through its SynchronizingObject, so the tick handler and the resize code
 * change the same box list and counters on one thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

namespace SollaTra.EventLogViewer
{
    public class ProgressAnimator : UserControl
    {
        #region Private Members

        private System.Windows.Forms.Panel panelProgress;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Drives the animation; its Elapsed handler runs one animation step per interval, 350 ms
        /// unless TickInterval changes it.
        /// </summary>
        private System.Timers.Timer timerAnimation;
        /// <summary>
        /// Fires only after 750 ms with no further panel resize, because each Resize restarts it.
        /// </summary>
        private System.Windows.Forms.Timer timerResizeDebounce;

        private PROGRESS_ANIMATION_CONTROL_MODES animationMode;

        private Color indicatorBackgroundColor = SystemColors.Control;
        private Color indicatorBoxFillColor = Color.Black;
        
        private int indicatorBoxWidth = 26;
        private int indicatorBoxHeight = 26;
        private int indicatorBoxSpacerWidth = 2;

        private bool bAnimationRunning = false;
        /// <summary>
        /// Left margin before the first box, half the width left over when the row is first built;
        /// resizing does not recompute it, so later additions and removals reuse this margin on the
        /// right.
        /// </summary>
        private int startEndSpacerWidth;
        private int iVerticalCenteredY;
        /// <summary>
        /// Next box to change in FILL_AND_REMOVE and SCAN, and an index into
        /// panelProgress.Controls, which holds boxes in left-to-right creation order.
        /// </summary>
        private int currentBoxIndex;
        /// <summary>
        /// Kept equal to the number of boxes by the layout and resize code; the animation bounds
        /// its indexing on this count.
        /// </summary>
        private int totalBoxesCount;

        /// <summary>
        /// Panel size when the layout was last edited; it starts at 0 by 0, so the first debounced
        /// resize takes the growth path.
        /// </summary>
        private System.Drawing.Size lastSize = new System.Drawing.Size();

        private bool bScanForward = true;
        /// <summary>
        /// Visibility applied on the next step; every mode flips it at the end of a cycle or tick.
        /// </summary>
        private bool bMakeBoxesVisible = true;

        #endregion

        public PROGRESS_ANIMATION_CONTROL_MODES AnimationMode
        {
            get { return animationMode; }
            set
            {
                // Resets the step index and visibility flag only when the mode changes; boxes keep
                // whatever visibility the old mode left them with.
                if (animationMode != value)
                {
                    currentBoxIndex = 0;
                    animationMode = value;
                    bMakeBoxesVisible = true;
                }
            }
        }

        public Color IndicatorBoxFillColor
        {
            get { return indicatorBoxFillColor; }
            set 
            { 
                indicatorBoxFillColor = value;
                // Recolors existing boxes at once, unlike the size setters below.
                foreach (Control progressBox in this.panelProgress.Controls)
                {
                    progressBox.BackColor = indicatorBoxFillColor;
                }
            }
        }

        public int IndicatorBoxWidth
        {
            get { return indicatorBoxWidth; }
            set 
            {
                // Only stored; existing boxes keep their size, and the value takes effect when
                // boxes are next created on Load or when the row grows.
                indicatorBoxWidth = value;
            }
        }

        public int IndicatorBoxHeight
        {
            get { return indicatorBoxHeight; }
            set 
            { 
                indicatorBoxHeight = value;
            }
        }

        public int IndicatorBoxSpacerWidth
        {
            get { return indicatorBoxSpacerWidth; }
            set
            {
                indicatorBoxSpacerWidth = value;
            }
        }

        public double TickInterval
        {
            get { return this.timerAnimation.Interval; }
            // Milliseconds, forwarded straight to the animation timer, so a change applies to the
            // running animation.
            set { this.timerAnimation.Interval = value; }
        }

        public ProgressAnimator()
        {
            InitializeComponent();

            // Keeps the animation idle until StartAnimation is called.
            this.timerAnimation.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Halts the timer and hides every box before the components are released.
            this.StopAnimation();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelProgress = new System.Windows.Forms.Panel();
            this.timerAnimation = new System.Timers.Timer();
            this.timerResizeDebounce = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.timerAnimation)).BeginInit();
            this.SuspendLayout();
            // 
            // panelProgress
            // 
            this.panelProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelProgress.Location = new System.Drawing.Point(0, 0);
            this.panelProgress.Name = "panelProgress";
            this.panelProgress.Size = new System.Drawing.Size(344, 32);
            this.panelProgress.TabIndex = 2;
            // 
            // timerAnimation
            // 
            this.timerAnimation.Interval = 350D;
            this.timerAnimation.SynchronizingObject = this;
            this.timerAnimation.Elapsed += new System.Timers.ElapsedEventHandler(this.timerAnimation_Elapsed);
            // 
            // timerResizeDebounce
            // 
            this.timerResizeDebounce.Interval = 750;
            this.timerResizeDebounce.Tick += new System.EventHandler(this.timerResizeDebounce_Tick);
            // 
            // ProgressAnimator
            // 
            this.Controls.Add(this.panelProgress);
            this.Name = "ProgressAnimator";
            this.Size = new System.Drawing.Size(344, 32);
            this.Load += new System.EventHandler(this.ProgressAnimator_Load);
            ((System.ComponentModel.ISupportInitialize)(this.timerAnimation)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Events

        /// <summary>
        /// The Resize handler is attached only after the first layout, so size changes before Load
        /// do not reach editIndicatorLayout.
        /// </summary>
        private void ProgressAnimator_Load(object sender, EventArgs e)
        {
            // Create initial layout
            createIndicatorBoxLayout();

            // Attach resize event handler
            this.panelProgress.Resize += new EventHandler(panelProgress_Resize);
        }

        #endregion

        #region Layout Methods

        // Create initial layout of boxes based on width of panel
        private void createIndicatorBoxLayout()
        {
            this.panelProgress.SuspendLayout();

            this.panelProgress.Controls.Clear();

            // With a client width of 342 and the default 26-pixel boxes and 2-pixel spacers, 342 /
            // 28 gives 12 boxes.
            totalBoxesCount = getBoxCount();
            currentBoxIndex = 0;

            // The row's own width, with no spacer after the last box: 12 * 28 - 2 = 334 in the
            // example.
            int spacerTotalWidth = (totalBoxesCount * (indicatorBoxWidth + indicatorBoxSpacerWidth) - indicatorBoxSpacerWidth);
            int startEndTotalSpacerWidth = this.panelProgress.ClientRectangle.Width - spacerTotalWidth;
            // The 8 spare pixels are split evenly, giving a 4-pixel left margin; an odd remainder
            // loses its extra pixel to integer division.
            this.startEndSpacerWidth = startEndTotalSpacerWidth / 2;

            // Centers the boxes vertically; a client height of 30 with 26-pixel boxes gives y = 2.
            this.iVerticalCenteredY = this.panelProgress.ClientRectangle.Height / 2 - this.indicatorBoxHeight / 2;

            int x = 0;
            for (int i = 0; i < totalBoxesCount; i++)
            {
                if (i > 0)
                {
                    x += indicatorBoxWidth + indicatorBoxSpacerWidth;
                }
                else
                {
                    x = this.startEndSpacerWidth;
                }
                createIndicatorBox(x, this.iVerticalCenteredY, false);
            }

            this.panelProgress.ResumeLayout();
        }

        private Label createIndicatorBox(int x, int y, bool bVisible)
        {
            Label lblBlock = new Label();
            lblBlock.BackColor = this.indicatorBoxFillColor;
            lblBlock.BorderStyle = BorderStyle.FixedSingle;
            lblBlock.Location = new System.Drawing.Point(x, y);
            lblBlock.Size = new System.Drawing.Size(this.indicatorBoxWidth, this.indicatorBoxHeight);
            // Boxes start hidden and only appear once an animation step shows them.
            lblBlock.Visible = bVisible;
            this.panelProgress.Controls.Add(lblBlock);

            return lblBlock;
        }

        private int getBoxCount()
        {
            int boxCount = 0;
            // With a zero or negative box or spacer width no boxes are created, which also avoids
            // dividing by zero below.
            if (this.indicatorBoxWidth > 0 && this.indicatorBoxSpacerWidth > 0)
            {
                // box count = appControlrWidth / (indicatorBoxWidth + indicatorBoxSpacerWidth)
                int appControlrWidth = this.panelProgress.ClientRectangle.Width;
                int indicatorWidth = this.indicatorBoxWidth + this.indicatorBoxSpacerWidth;
                boxCount = appControlrWidth / indicatorWidth;

                int remainingWidth = (appControlrWidth - boxCount * (indicatorWidth));
                // The last box needs no trailing spacer, so one more fits if the leftover is at
                // least one box wide; for 342 the leftover is 6, too small for a 26-pixel box.
                if (this.indicatorBoxWidth <= remainingWidth)
                {
                    boxCount++;
                }
            }

            return boxCount;
        }

        #region Resize Operations

        private void panelProgress_Resize(object sender, EventArgs e)
        {
            // Stops ticks while the size keeps changing; the debounce tick restarts the timer only
            // if the animation is still marked running.
            this.timerAnimation.Stop();

            // Initiate Debounce Timer
            this.timerResizeDebounce.Stop();
            // Stop then Start restarts the 750 ms countdown on every Resize, so editing waits
            // until resizing pauses.
            this.timerResizeDebounce.Start();

        }

        // Tick of the Debounce timer allows us to wait for a little bit of time before we
        // start editing the indicator layout based on the new width of the panel resulting from
        // user resizing the parent.
        private void timerResizeDebounce_Tick(object sender, EventArgs e)
        {
            this.timerResizeDebounce.Stop();
            editIndicatorLayout();
            // A PauseAnimation or StopAnimation during the resize leaves the timer stopped.
            if (this.bAnimationRunning)
            {
                this.timerAnimation.Start();
            }
        }

        // Editing indicator layout involves adding/removing boxes to the listing
        // of boxes on the panel (assuming this control has a non-empty list of indicator
        // boxes and the width of the panel has been increased/decreased).
        private void editIndicatorLayout()
        {
            if (this.panelProgress.Controls.Count > 0)
            {
                Size newSize = this.panelProgress.Size;
                // The old and new sizes decide whether boxes are appended, removed or left as they
                // are.
                if (newSize.Width > this.lastSize.Width)
                {
                    // If the panel has been increased in width, create
                    // a box to add to the end of the list of indicator blocks.
                    Control lastBlock = this.panelProgress.Controls[this.panelProgress.Controls.Count - 1];
                    int x = lastBlock.Location.X + lastBlock.Width + this.indicatorBoxSpacerWidth;
                    // Appends boxes while each one's right edge stays within the client width
                    // minus the left margin, keeping the right margin matched to the left.
                    while (x + indicatorBoxWidth <= this.panelProgress.ClientRectangle.Width - this.startEndSpacerWidth)
                    {
                        // New boxes copy the last box's visibility so they join the current state
                        // of the pass.
                        Control newBlock = createIndicatorBox(x, this.iVerticalCenteredY, lastBlock.Visible);
                        if (this.animationMode == PROGRESS_ANIMATION_CONTROL_MODES.ALTERNATE)
                        {
                            this.setControlVisiblityForAlternate(newBlock, this.totalBoxesCount - 1);
                        }

                        this.totalBoxesCount++;
                        x += indicatorBoxWidth + indicatorBoxSpacerWidth;
                    }
                }
                else if (this.panelProgress.Size.Width < this.lastSize.Width)
                {
                    // If a user has decreased the size of the panel, remove the indicator
                    // boxes from the end of the list that will not fit within the new 
                    // reduced panel size.
                    for (int i = this.panelProgress.Controls.Count - 1; i >= 0; i--)
                    {
                        Control indicatorBlock = this.panelProgress.Controls[i];
                        // Removes any box whose right edge crosses the right margin, each time
                        // lowering the count so later animation steps stay within the list.
                        if (indicatorBlock.Location.X + indicatorBlock.Width > this.panelProgress.ClientRectangle.Width - this.startEndSpacerWidth)
                        {
                            this.panelProgress.Controls.Remove(indicatorBlock);
                            this.totalBoxesCount--;
                        }
                    }
                }
            }

            // Update lastPanelSize
            // Allow debounce logic to loop back in for repas of panelProgress_Resize()
            // and handle new changes.
            this.lastSize = this.panelProgress.Size;
        }

        #endregion

        #endregion

        #region Animation Methods

        // Timer tick execute animation based on AnimationMode (PROGRESS_ANIMATION_CONTROL_MODES) selected.
        private void timerAnimation_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Batches the visibility changes made on this tick into one layout pass.
            this.panelProgress.SuspendLayout();
            switch (animationMode)
            {
                case PROGRESS_ANIMATION_CONTROL_MODES.FILL_AND_REMOVE:
                    // Show indicators over time & remove all indicators all at once at end of cycle.
                    if (this.currentBoxIndex < this.totalBoxesCount)
                    {
                        this.panelProgress.Controls[currentBoxIndex].Visible = this.bMakeBoxesVisible;
                        currentBoxIndex++;
                    }
                    else
                    {
                        currentBoxIndex = 0;
                        this.bMakeBoxesVisible = !this.bMakeBoxesVisible;
                    }
                    break;
                case PROGRESS_ANIMATION_CONTROL_MODES.BLINK:
                    // Blink all indicator boxes: 1) All Visible 2) No Visible
                    foreach (Control progressBox in this.panelProgress.Controls)
                    {
                        // Every box takes the same state, and the next tick applies the opposite.
                        progressBox.Visible = this.bMakeBoxesVisible;
                    }
                    this.bMakeBoxesVisible = !this.bMakeBoxesVisible;
                    break;
                case PROGRESS_ANIMATION_CONTROL_MODES.ALTERNATE:
                    // Alternate visibility on odd/even boxes: 
                    // 1) Odd Visible / Even Hidden 2) Odd Hidden / Even Visible
                    for (int i = 0; i < this.panelProgress.Controls.Count; i++)
                    {
                        Control progressBox = this.panelProgress.Controls[i];
                        // Even-indexed boxes take the flag and odd ones its opposite, so each tick
                        // swaps the two sets.
                        this.setControlVisiblityForAlternate(progressBox, i);
                    }
                    this.bMakeBoxesVisible = !this.bMakeBoxesVisible;
                    break;
                case PROGRESS_ANIMATION_CONTROL_MODES.SCAN:
                    // One box visible at a time travelling back and forth.
                    if (bScanForward)
                    {
                        if (currentBoxIndex < totalBoxesCount)
                        {
                            this.panelProgress.Controls[currentBoxIndex].Visible = true;
                            if ((currentBoxIndex - 1) >= 0)
                            {
                                this.panelProgress.Controls[currentBoxIndex - 1].Visible = false;;
                            }
                            currentBoxIndex++;
                        }
                        else
                        {
                            // Reverse Direction
                            currentBoxIndex -= 2;
                            bScanForward = false;
                        }
                    }
                    else
                    {
                        // Clamps the index in case a resize has removed boxes since the last step.
                        currentBoxIndex = Math.Min(currentBoxIndex, totalBoxesCount - 1);
                        if (currentBoxIndex >= 0)
                        {
                            this.panelProgress.Controls[currentBoxIndex].Visible = true;
                            if ((currentBoxIndex + 1) < totalBoxesCount)
                            {
                                this.panelProgress.Controls[currentBoxIndex + 1].Visible = false;
                            }
                            currentBoxIndex--;
                        }
                        else
                        {
                            // Box 0 was shown last, so the forward pass resumes at box 1, hiding
                            // box 0; each turn costs one tick with no visible change.
                            currentBoxIndex = 1;
                            bScanForward = true;
                        }
                    }
                    break;
            }
            this.panelProgress.ResumeLayout();
        }

        private void setControlVisiblityForAlternate(Control control, int index)
        {
            if(control != null)
            {
                // Index parity splits the boxes into the two alternating sets; resize growth also
                // uses this to place new boxes.
                if (isIntegerEven(index))
                {
                    control.Visible = this.bMakeBoxesVisible;
                }
                else
                {
                    control.Visible = !this.bMakeBoxesVisible;
                }
            }
        }

        private bool isIntegerEven(int num)
        {
            bool bIntEven = false;
            if (num % 2 == 0)
            {
                bIntEven = true;
            }

            return bIntEven;
        }

        public void StartAnimation()
        {
            // Restarts the pass from the first box but keeps the visibility flag, so resuming
            // after a pause continues with the same show-or-hide state.
            this.currentBoxIndex = 0;
            this.bAnimationRunning = true;
            this.timerAnimation.Start();
        }

        public void PauseAnimation()
        {
            this.timerAnimation.Stop();
            // Leaves boxes and the step index as they were; only StartAnimation resets the index.
            this.bAnimationRunning = false;
        }

        public void StopAnimation()
        {
            this.timerAnimation.Stop();
            this.bAnimationRunning = false;
            // Unlike a pause, also hides the boxes and resets the index and flag.
            this.ClearIndicators();
        }

        public void ClearIndicators()
        {
            this.panelProgress.SuspendLayout();
            this.currentBoxIndex = 0;
            // Resets the flag so the next FILL_AND_REMOVE pass starts by showing boxes rather than
            // hiding them.
            this.bMakeBoxesVisible = true;
            foreach (Control progressBox in this.panelProgress.Controls)
            {
                progressBox.Visible = false;
            }
            this.panelProgress.ResumeLayout();
        }

        #endregion
    }
}
