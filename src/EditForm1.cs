/*
 * Reads one parameter over SDO, lets the user edit it as text, and writes it back on OK.
 * ShowDialog fills the box, waits in the modal loop, then returns the result field set by the
 * button handlers rather than the base dialog result. The parameter's Type picks float or int,
 * ignoring case, both when showing and when parsing.
 */
using System;
using System.Windows.Forms;

namespace CanMonitor
{
    public partial class EditForm1 : Form
    {
        #region Fields
        private CCANmonitor Can;
        private PbCmdParam btParams;
        /// <summary>
        /// This stays Abort unless a button handler changes it, so a dialog closed any other way
        /// reports Abort.
        /// </summary>
        private DialogResult result = DialogResult.Abort;
        #endregion
        #region Constructor
        public EditForm1()
        {
            InitializeComponent();
        }
        public EditForm1(CCANmonitor Can)
        {
            this.Can = Can;
            InitializeComponent();
        }
        #endregion

        #region Public Methods
        public new DialogResult ShowDialog(PbCmdParam BtParams)
        {
            this.btParams = BtParams;
            SDOIndex sdoIndex = this.btParams.GetSDOIndex(Can.SubAddr);
            this.Text = this.btParams.Name + " " + sdoIndex.ToString();
            CanOpenSDO sRes1 = Can.ReadSDO(sdoIndex);
            if (!sRes1.Error)
            {
                if (this.btParams.Type.ToUpper().Equals("FLOAT") || this.btParams.Type.ToUpper().Equals("SINGLE"))
                {
                    this.textBox1.Text = sRes1.fValue.ToString();
                }
                else
                {
                    this.textBox1.Text = sRes1.iValue.ToString();
                }
            }
            else
            {
                // After a failed read the box holds an error text. Pressing OK on that text fails
                // to parse and gives Abort.
                CanOpenSDO sRes2 = Can.ReadSDO(0x1002, 0);
                if (!sRes2.Error)
                {
                    this.textBox1.Text = "Error = " + sRes2.iValue.ToString();
                }
                else
                {
                    this.textBox1.Text = "Error";
                }
            }
            base.ShowDialog();
            return this.result;
        }

        #endregion

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.result = DialogResult.Cancel;
            this.Close();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            try
            {
                CanOpenSDO sRes;
                if (this.btParams.Type.ToUpper().Equals("FLOAT") || this.btParams.Type.ToUpper().Equals("SINGLE"))
                {
                    // Parsing uses the current culture, the same as the ToString that filled the
                    // box, so a shown value parses in the same format.
                    float f = float.Parse(this.textBox1.Text);
                    sRes = Can.WriteSDO(this.btParams.GetSDOIndex(Can.SubAddr), f);
                }
                else
                {
                    int i = int.Parse(this.textBox1.Text);
                    sRes = Can.WriteSDO(this.btParams.GetSDOIndex(Can.SubAddr), i);
                }
                // Abort covers both a write rejected here and any parse or write exception below.
                // OK is set only when WriteSDO reports no error.
                if (sRes.Error)
                {
                    this.result = DialogResult.Abort;
                }
                else
                {
                    this.result = DialogResult.OK;
                }
            }
            catch
            {
                this.result = DialogResult.Abort;
            }
            this.Close();
        }
    }
}
