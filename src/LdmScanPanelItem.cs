/*
 * A fixed-size panel for one weighing module: a caption label above two text boxes for net weight
 * and qualifier. Its properties pass strings straight to these controls without parsing or
 * formatting.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CanMonitor
{
    public class LdmScanPanelItem : Panel
    {

        #region Control
        private TextBox tbQualifier;
        private TextBox tbNet;
        private Label lbLDM;
        #endregion

        public LdmScanPanelItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides the panel's own Text and sends it to the caption label. Calls made through a
        /// Control or Panel reference still reach the base Text instead.
        /// </summary>
        public string Text
        {
            get
            {
                return lbLDM.Text;
            }
            set
            {
                lbLDM.Text = value;
            }
        }
        
        public string NetWeight
        {
            get
            {
                return tbNet.Text;
            }
            set
            {
                tbNet.Text = value;
            }
        }

        public string Qualifier
        {
            get
            {
                return tbQualifier.Text;
            }
            set
            {
                tbQualifier.Text = value;
            }
        }

        void InitializeComponent()
        {
            lbLDM = new Label();
            tbNet = new TextBox();
            tbQualifier = new TextBox();
            // 
            // lbLDM
            // 
            lbLDM.AutoSize = true;
            lbLDM.Location = new Point(3, 3);
            lbLDM.Name = "lbLDM";
            lbLDM.Size = new Size(39, 13);
            lbLDM.TabIndex = 1;
            lbLDM.Text = "LDM 0";
            // 
            // tbNet
            // 
            tbNet.Location = new Point(2, 21);
            tbNet.Name = "tbNet";
            tbNet.Size = new Size(71, 20);
            tbNet.TabIndex = 1;
            // 
            // tbQualifier
            // 
            tbQualifier.Location = new Point(2, 43);
            tbQualifier.Name = "tbQualifier";
            tbQualifier.Size = new Size(71, 20);
            tbQualifier.TabIndex = 1;

            Controls.Add(tbQualifier);
            Controls.Add(tbNet);
            Controls.Add(lbLDM);
            Size = new Size(75, 70);
        }

    }
}
