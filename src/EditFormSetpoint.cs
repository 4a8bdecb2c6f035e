/*
 * Edits four setpoint rows, each holding a value, a hysteresis and a source. These are stored in
 * three object groups at 0x2600, 0x2700 and 0x2800 plus the controller SubAddr, with the row
 * number plus one as subindex. ShowDialog reads all twelve values into the row controls and clears
 * their change flags, and each row's button re-reads that row. OK writes back only the fields a row reports as changed, then closes with
 * OK, and the result field is what ShowDialog returns.
 */
using System;
using System.Windows.Forms;

namespace CanMonitor
{
    public partial class EditFormSetpoint : Form
    {
        #region Constructors
        public EditFormSetpoint()
        {
            InitializeComponent();
        }

        public EditFormSetpoint(CCANmonitor Can)
        {
            this.Can = Can;
            // Abort is what ShowDialog returns when the form closes without either button handler
            // running.
            this.result = DialogResult.Abort; // Standard Abort
            InitializeComponent();
        }

        #endregion

        public new DialogResult ShowDialog()
        {
            for (int i = 0; i < 4; i++)
            {
                ReadSetpointData(i);
            }
            base.ShowDialog();
            return result;
        }

        /// <summary>
        /// Reads row i from the instrument and clears its change flags.
        /// </summary>
        private void ReadSetpointData(int i)
        {
            EditFormSetpointItem ctl = null;
            switch (i)
            {
                case 0:
                    ctl = editFormSetpointItem0;
                    break;
                case 1:
                    ctl = editFormSetpointItem1;
                    break;
                case 2:
                    ctl = editFormSetpointItem2;
                    break;
                case 3:
                    ctl = editFormSetpointItem3;
                    break;
            }
            CanOpenSDO sRes;
            // With SubAddr 2 and row 0 this reads object 0x2602 subindex 1. Rows 0 to 3 map to
            // subindexes 1 to 4.
            sRes = Can.ReadSDO((ushort)(0x2600 + Can.SubAddr), (byte)(i + 1));
            if (!sRes.Error)
            {
                ctl.tbSet.Text = sRes.iValue.ToString();
            }
            else
            {
                // A dash marks a failed read. It is not a number, so if it were edited and
                // written back it would fail to parse and be skipped without notice.
                ctl.tbSet.Text = "-";
            }
            sRes = Can.ReadSDO((ushort)(0x2700 + Can.SubAddr), (byte)(i + 1));
            if (!sRes.Error)
            {
                ctl.tbHyst.Text = sRes.iValue.ToString();
            }
            else
            {
                ctl.tbHyst.Text = "-";
            }
            sRes = Can.ReadSDO((ushort)(0x2800 + Can.SubAddr), (byte)(i + 1));
            if (!sRes.Error)
            {
                ctl.tbAction.Text = sRes.iValue.ToString();
            }
            else
            {
                ctl.tbAction.Text = "-";
            }
            // Filling the boxes fires TextChanged and sets every flag. The flags are cleared
            // after loading, or OK would write all twelve values back.
            ctl.ClearChanged();
        }

        /// <summary>
        /// bt0 to bt3 re-read their own row.
        /// </summary>
        private void btReRead_Click(object sender, EventArgs e)
        {
            ReadSetpointData(Array.IndexOf(new Button[] { bt0, bt1, bt2, bt3 }, sender));
        }

        /// <summary>
        /// Writes the source, then the hysteresis, then the setpoint for row i, each only when its
        /// own flag is set. A field that fails to parse or throws is skipped without notice, and
        /// the results from WriteSDO are not checked.
        /// </summary>
        private void UpdateSetpointData(EditFormSetpointItem ei, int i)
        {
            if (ei.tbActionChanged)
            {
                try
                {
                    Can.WriteSDO(new SDOIndex((ushort)(0x2800 + Can.SubAddr), (byte)(i + 1)), int.Parse(ei.tbAction.Text));
                }
                catch { }
            }
            if (ei.tbHystChanged)
            {
                try
                {
                    Can.WriteSDO(new SDOIndex((ushort)(0x2700 + Can.SubAddr), (byte)(i + 1)), int.Parse(ei.tbHyst.Text));
                }
                catch { }
            }
            if (ei.tbSetChanged)
            {
                try
                {
                    Can.WriteSDO(new SDOIndex((ushort)(0x2600 + Can.SubAddr), (byte)(i + 1)), int.Parse(ei.tbSet.Text));
                }
                catch { }
            }

        }
        private void btOK_Click(object sender, EventArgs e)
        {

            if (this.editFormSetpointItem0.Changed)
            {
                UpdateSetpointData(editFormSetpointItem0, 0);
            }
            if (this.editFormSetpointItem1.Changed)
            {
                UpdateSetpointData(editFormSetpointItem1, 1);
            }
            if (this.editFormSetpointItem2.Changed)
            {
                UpdateSetpointData(editFormSetpointItem2, 2);
            }
            if (this.editFormSetpointItem3.Changed)
            {
                UpdateSetpointData(editFormSetpointItem3, 3);
            }
            // OK is returned even when some writes were skipped or failed.
            result = DialogResult.OK;
            this.Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            result = DialogResult.Cancel;
            this.Close();
        }
    }
}
