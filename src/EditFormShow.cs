/*
 * Shows one controller parameter in a modeless window and re-reads it over SDO once per second.
 * Show stores the parameter, starts the timer and fills the box with one immediate read. Each tick
 * formats the value by its index group, and any failed read or exception stops the timer, the
 * immediate read's too. OK and FormClosing also stop it, so no tick runs on a closed form.
 */
using System;
using System.Windows.Forms;

namespace CanMonitor
{
    public partial class EditFormShow : Form
    {
        #region Fields
        private CCANmonitor Can;
        private PbCmdParam btParams;
        #endregion
        #region Constructor

        public EditFormShow()
        {
            InitializeComponent();
        }

        public EditFormShow(CCANmonitor Can)
        {
            this.Can = Can;
            this.UpdateTimer = new Timer();
            this.UpdateTimer.Interval = 1000;
            this.UpdateTimer.Tick += new EventHandler(UpdateTimer_Tick);
            InitializeComponent();
            this.FormClosing += new FormClosingEventHandler(this.EditFormShow_FormClosing);
        }
        #endregion

        private void btOK_Click(object sender, EventArgs e)
        {
            this.UpdateTimer.Stop();
            this.Close();
        }

        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                CanOpenSDO sRes1 = Can.ReadSDO(this.btParams.GetSDOIndex(Can.SubAddr));
                if (!sRes1.Error)
                {
                    byte b1, b2;
                    // Clearing the low seven bits of Index groups related objects before SubIndex
                    // is added. For example, Index 0x2905 with SubIndex 1 gives 0x2900 + 1 =
                    // 0x2901, which falls in the float cases.
                    int res = (this.btParams.Index & 0xFF80) + this.btParams.SubIndex;
                    switch (res)
                    {
                        case 0x2401:
                        case 0x2908:
                        case 0x2909:
                        case 0x290A:
                            // The low byte is shown before the high byte, and only bits 0 to 15
                            // appear. For example, iValue 0x1234 gives b1 = 0x12, b2 = 0x34 and
                            // the text "3412".
                            b1 = (Byte)(sRes1.iValue >> 8);
                            b2 = (Byte)(sRes1.iValue & 0xFF);
                            this.textBox1.Text = b2.ToString("X2") + b1.ToString("X2");
                            break;
                        case 0x2901:
                        case 0x2902:
                        case 0x2903:
                        case 0x2906:
                            this.textBox1.Text = sRes1.fValue.ToString();
                            break;
                        default:
                            this.textBox1.Text = sRes1.iValue.ToString();
                            break;
                    }
                }
                else
                {
                    // After a failed read, object 0x1002 subindex 0 is read and its value is shown
                    // instead. Polling stops so that this text stays visible.
                    CanOpenSDO sRes2 = Can.ReadSDO(0x1002, 0);
                    if (!sRes2.Error)
                    {
                        this.textBox1.Text = "Error = " + sRes2.iValue.ToString();
                    }
                    else
                    {
                        this.textBox1.Text = "Error";
                    }
                    this.UpdateTimer.Stop();
                }
            }
            catch (Exception exc)
            {
                // The timer stops before the message box because the box runs its own message
                // loop, where further ticks could otherwise raise more boxes.
                this.UpdateTimer.Stop();
                MessageBox.Show(exc.Message, this.btParams.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Close();
            }
        }

        private void EditFormShow_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.UpdateTimer.Stop();
        }

        public new void Show(PbCmdParam BtParams)
        {
            this.btParams = BtParams;
            this.Text = this.btParams.Name + " " + this.btParams.GetSDOIndex(this.Can.SubAddr).ToString();
            // One read runs at once, so the box is filled before the window appears rather than
            // after the first one-second tick.
            this.UpdateTimer.Start();
            UpdateTimer_Tick(null, null);
            // An exception in that read has closed, and so disposed, the form before it was shown.
            if (!this.IsDisposed)
            {
                base.Show();
            }
        }
    }
}
