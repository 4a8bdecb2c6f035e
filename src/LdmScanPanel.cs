/*
 * A tab page with a grid of 16 LdmScanPanelItem boxes in two rows of eight, labelled LDM 00 to LDM
 * 15 and reached by index.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CanMonitor
{
    public class LdmScanPanel : TabPage
    {
        LdmScanPanelItem[] ldmScanPanelItems;

        public LdmScanPanelItem this[int index]
        {
            get
            {
                return ldmScanPanelItems[index];
            }
        }
        public LdmScanPanel()
        {
            InitializeComponent();
        }

        public void InitializeComponent()
        {
            ldmScanPanelItems = new LdmScanPanelItem[64];

            for(int i=0; i<16; i++)
            {
                ldmScanPanelItems[i] = new LdmScanPanelItem();
                ldmScanPanelItems[i].Location = new Point((i%8)*75+3, (i/8)*70+3);
                ldmScanPanelItems[i].Name = "ldmScanPanelItem" + i.ToString();
                ldmScanPanelItems[i].Size = new Size(75, 70);
                ldmScanPanelItems[i].TabIndex = i;
                ldmScanPanelItems[i].Text = "LDM " + i.ToString("D2");
                Controls.Add(ldmScanPanelItems[i]);
            }
        }
    }
}
