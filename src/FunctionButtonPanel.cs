/*
 * A ten-by-ten grid of 100 buttons that start blank and disabled. Add fills buttons from fbutton
 * XML elements, putting each one in the slot given by its ID. The SizeChanged handler spreads the
 * grid over the control's current size. Any button click raises FunctionClicked with that button
 * as sender, and its Tag holds its XML element.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace CanMonitor
{
    public class FunctionButtonPanel : Control
    {
        public event EventHandler FunctionClicked;

        Button[] fbuttons;

        public void Add(ToolTip toolTip1, XmlNode ButtonParams)
        {
            // Names are compared ignoring case. A functionbuttons element is walked, and each
            // fbutton child is added in turn through this same method.
            if (ButtonParams.Name.ToLower().Equals("fbutton"))
            {
                PbCmdParam pcp = new PbCmdParam(ButtonParams);
                XmlNode canopen = ButtonParams["CanOpen"];

                // Elements without an ID get -1 and are skipped. The ID must be below 100 to fall
                // inside fbuttons.
                if (pcp.Id >= 0)
                {
                    fbuttons[pcp.Id].Text = pcp.Name;
                    fbuttons[pcp.Id].Tag = ButtonParams;

                    // Only buttons with a CanOpen element are enabled. A button without one shows
                    // its caption but stays disabled.
                    if (canopen != null)
                    {
                        fbuttons[pcp.Id].Enabled = true;
                        XmlNode tTip = ButtonParams["ToolTip"];
                        if (tTip != null)
                        {
                            toolTip1.SetToolTip(fbuttons[pcp.Id], pcp.ToolTip);
                        }
                    }
                }
            }
            else if (ButtonParams.Name.ToLower().Equals("functionbuttons"))
            {
                foreach (XmlNode item in ButtonParams)
                {
                    if (item.Name.ToLower().Equals("fbutton"))
                    {
                        Add(toolTip1, item);
                    }
                }
            }

        }

        public FunctionButtonPanel()
            : base()
        {
            InitializeComponent();
        }

        private void FunctionButtonPanel_Click(object sender, EventArgs e)
        {
            if (FunctionClicked != null)
            {
                FunctionClicked(sender, e);
            }
        }

        public void InitializeComponent()
        {
            this.SizeChanged += new EventHandler(this.FunctionButtonPanel_SizeChanged);
            int i;

            fbuttons = new Button[100];

            for (i = 0; i < 100; i++)
            {
                fbuttons[i] = new Button();
                fbuttons[i].Location = new Point((i % 10) * 20 + 1, (i / 10) * 10 + 1);
                fbuttons[i].Name = "FButton" + i.ToString();
                fbuttons[i].Size = new Size(75, 23);
                fbuttons[i].TabIndex = i;
                fbuttons[i].UseVisualStyleBackColor = true;
                fbuttons[i].Click += new EventHandler(FunctionButtonPanel_Click);
                fbuttons[i].Enabled = false;
                Controls.Add(fbuttons[i]);
            }

        }

        private void FunctionButtonPanel_SizeChanged(Object sender, EventArgs e)
        {
            int dx, dy;

            // Each cell is a tenth of the size. A 500 by 300 control gives 50 by 30 cells holding
            // 49 by 29 buttons, which leaves one-pixel gaps.
            dx = Width / 10;
            dy = Height / 10;
            for (int i = 0; i < 100; i++)
            {
                fbuttons[i].Location = new Point((i % 10) * dx + 1, (i / 10) * dy + 1);
                fbuttons[i].Size = new Size(dx - 1, dy - 1);
            }
        }
    }


}
