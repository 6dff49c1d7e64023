/*
 * A fixed-size panel that shows one resource: a button labelled with the resource id, above an
 * Info group of three labels for call type, source id and target id. Setting CallType colours the
 * button to show activity, except for the Control resource. Clicking the button raises
 * resourceClicked with the button's text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;

namespace SollaTra.RealTimeDisplay
{
    class AvailableResources : Panel
    {
        private Button resourceID = new Button();
        private GroupBox gbInfo = new GroupBox();
        private Label callType = new Label();
        private Label sourceID = new Label();
        private Label targetID = new Label(); 
        private System.Timers.Timer t = new System.Timers.Timer();

        public AvailableResources(string text)
        {
            // Layout in pixels: a 140 by 109 panel, the button at (25, 4), the group box at (5,
            // 33) and its three 15-pixel labels at y 16, 35 and 54.
            Size = new Size(140, 109);
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;

            resourceID.Parent = this;
            resourceID.Size = new Size(75, 23);
            resourceID.Location = new Point(25, 4);
            resourceID.UseVisualStyleBackColor = false;
            resourceID.BackColor = Color.White;

            gbInfo.Parent = this;
            gbInfo.Location = new Point(5, 33);
            gbInfo.Size = new Size(130, 73);
            gbInfo.Text = "Info";

            callType.Parent = gbInfo;
            callType.AutoSize = false;
            callType.Size = new Size(120, 15);
            callType.Location = new Point(6, 16);
            callType.TextAlign = ContentAlignment.MiddleLeft;
            // Each label keeps its default font family at 8 points.
            callType.Font = new Font(callType.Font.FontFamily, 8);
            
            sourceID.Parent = gbInfo;
            sourceID.AutoSize = false;
            sourceID.Size = new Size(120, 15);
            sourceID.Location = new Point(6, 35);
            sourceID.TextAlign = ContentAlignment.MiddleLeft;
            sourceID.Font = new Font(sourceID.Font.FontFamily, 8);
            
            targetID.Parent = gbInfo;
            targetID.AutoSize = false;
            targetID.Size = new Size(120, 15);
            targetID.Location = new Point(6, 54);
            targetID.TextAlign = ContentAlignment.MiddleLeft;
            targetID.Font = new Font(targetID.Font.FontFamily, 8); 

            // The id 1:1 is shown as Control, which is the value the CallType setter tests to
            // leave the button uncoloured.
            if(text == "1:1")
            {
                resourceID.Text = "Control";
            }
            else
            {
                resourceID.Text = text;
            }
            t.Interval = 500;
            t.Elapsed += new ElapsedEventHandler(t_Elapsed);
            resourceID.Click += new EventHandler(resourceID_Click);

        }
        public delegate void ResourceClicked(string s);
        /// <summary>
        /// Subscribers receive the button text, so the control resource reports Control rather than
        /// 1:1.
        /// </summary>
        public event ResourceClicked resourceClicked;
        private void resourceID_Click(object sender, EventArgs e)
        {
            if (resourceClicked != null)
            {
                resourceClicked(resourceID.Text);
            }
        }

        public string ResourceID
        {
            get
            {
                return resourceID.Text;
            }
            // Unlike the constructor, this setter does not map 1:1 to Control; setting Control
            // here turns off CallType colouring.
            set
            {
                resourceID.Text = value;

            }
        }



        public string CallType
        {
            get
            {
                // Returned trimmed, so spaces around the text set through the setter are not seen
                // by readers.
                return callType.Text.Trim();
            }
            set
            {
                callType.Text = value;
                // For Control, the text changes but the colours stay as they are.
                if (ResourceID != "Control")
                {
                    callType.ForeColor = Color.Black;
                    // Empty text gives a white button. The exact text Interference Detected! gives
                    // a coral button with red text. Any other text, for example Voice, turns the
                    // button green.
                    if (!string.IsNullOrEmpty(callType.Text))
                    {
                        if (callType.Text == "Interference Detected!")
                        {
                            resourceID.BackColor = Color.LightCoral;
                            callType.ForeColor = Color.Red;
                        }
                        else
                        {
                            resourceID.BackColor = Color.LightGreen;
                        }
                    }
                    else
                    {
                        resourceID.BackColor = Color.White;
                    }
                }

            }
        }
        public string SourceID
        {
            set
            {
                // Null or empty clears the label. Otherwise the getter returns the prefixed text,
                // so setting 42 reads back as Source ID: 42.
                if(string.IsNullOrEmpty(value))
                {
                    sourceID.Text = "";
                    return;
                }
                sourceID.Text = string.Format("Source ID: {0}", value);
            }
            get
            {
                return sourceID.Text;
            }
        }
        public string TargetID
        {
            set
            {
                // Same rule as SourceID, with the Target ID prefix.
                if (string.IsNullOrEmpty(value))
                {
                    targetID.Text = "";
                    return;
                }
                targetID.Text = string.Format("Target ID: {0}", value);
            }
            get
            {
                return targetID.Text;
            }
        }

        void t_Elapsed(object sender, ElapsedEventArgs e)
        {
            resourceID.BackColor = Color.White;
        }


    }
}
