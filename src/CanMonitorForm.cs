/*
 * The main window. It hands its speed and address boxes to CCANmonitor, starts the CAN channel
 * once the window is shown, lists every frame that the bus carries or that the window sends, and
 * sends NMT start and stop and frames typed in as text.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Peak.Can.Basic;

namespace CanMonitor
{
    public partial class CanMonitorForm : Form
    {
        #region Fields
        internal CCANmonitor Can;
        private CanMonitorState state = CanMonitorState.Idle;
        #endregion

        #region Constructor
        public CanMonitorForm()
        {
            InitializeComponent();
            this.Can = new CCANmonitor(this.cbxCanSpeed, this.cbxCanAddr);
            this.Can.OnMiscdata += new CanEvent(this.Can_OnFrame);
            this.Can.OnNmtdata += new CanNmtEvent(this.Can_OnFrame);
            this.Can.OnPDOdata += new CanPDOEvent(this.Can_OnFrame);
            this.Can.OnSDOdata += new CanSDOEvent(this.Can_OnFrame);
        }
        #endregion

        private void CanMonitorForm_Shown(object sender, EventArgs e)
        {
            SetState(CanMonitorState.Initializing);
            BeginInvoke(new StartEvent(this.StartCan));
        }

        /// <summary>
        /// The NMT start that the CCANmonitor constructor sends goes out before the channel is
        /// initialized, so it is sent again here.
        /// </summary>
        private void StartCan()
        {
            this.Can.Startup();
            this.Can.SendNMTStart();
            SetState(CanMonitorState.Running);
        }

        private void CanMonitorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Can.ShutDown();
        }

        private void SetState(CanMonitorState State)
        {
            this.state = State;
            StringBuilder sb = new StringBuilder(State.ToString());
            if (State > CanMonitorState.Initializing)
            {
                sb.Append("   Node guard time " + this.Can.NodeGuardTime.ToString() + " ms");
                sb.Append(", life time factor " + this.Can.LifeTimeFactor.ToString());
                sb.Append(", heartbeat time " + this.Can.HeartbeatTime.ToString() + " ms");
            }
            this.lbStatus.Text = sb.ToString();
        }

        private void btStart_Click(object sender, EventArgs e)
        {
            this.Can.SendNMTStart();
            SetState(CanMonitorState.Running);
        }

        private void btStop_Click(object sender, EventArgs e)
        {
            this.Can.SendNMTStop();
            SetState(CanMonitorState.Stopped);
        }

        /// <summary>
        /// Frames arrive on the CAN timer threads, so the list is filled on the window's thread.
        /// </summary>
        private void Can_OnFrame(object sender, CanOpenFrame CANdata)
        {
            try
            {
                BeginInvoke(new StartEvent(delegate { this.lbxTraffic.Items.Add(CANdata.ToString()); }));
            }
            catch (InvalidOperationException)
            {
                // the window is closing and has no handle left
            }
        }

        private void ListSent(CanOpenFrame frame)
        {
            this.lbxTraffic.Items.Add("Sent " + frame.ToString());
        }

        /// <summary>
        /// Sends a frame typed in the ToString form: the ID, then up to eight data bytes, all in
        /// hex and separated by commas, such as 000,01,01.
        /// </summary>
        private void btSend_Click(object sender, EventArgs e)
        {
            string[] fields = this.tbFrame.Text.Split(',');
            byte[] data = new byte[fields.Length - 1];
            uint id = 0;
            bool valid = fields.Length <= 9
                && UInt32.TryParse(fields[0].Trim(), NumberStyles.HexNumber, null, out id) && id <= 0x7FF;
            for (int i = 0; valid && i < data.Length; i++)
            {
                valid = Byte.TryParse(fields[i + 1].Trim(), NumberStyles.HexNumber, null, out data[i]);
            }
            if (!valid)
            {
                MessageBox.Show("\"" + this.tbFrame.Text + "\" is not a frame such as 000,01,01", "Send", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            TPCANMsg msg = CanOpenMisc.CreateCanMsg(id, data);
            this.Can.SendCANframe(new CanOpenMisc(msg));
            ListSent(CanOpenFrame.CreateCanOpenFrame(msg));
        }
    }
}
