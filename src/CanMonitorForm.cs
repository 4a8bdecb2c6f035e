/*
 * The main window. It hands its speed and address boxes to CCANmonitor, starts the CAN channel
 * once the window is shown, lists every frame that the bus carries or that the window sends, and
 * sends NMT start and stop and frames typed in as text. It shows the live weight of the selected
 * node and sub-address, the LDM items' weights, and whether the node answers node guarding.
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
        private MaxMin maxMin = new MaxMin();
        private int lastNmtCount;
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
            this.Can.OnPDOdata += new CanPDOEvent(this.Can_OnPDO);
            this.cbxCanAddr.SelectedIndexChanged += new EventHandler(this.cbxCanAddr_SelectedIndexChanged);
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
            this.cbNodeGuard.Checked = this.Can.NodeGuardTime > 0;
            SetState(CanMonitorState.Running);
            this.healthTimer.Start();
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

        private void nudSubAddr_ValueChanged(object sender, EventArgs e)
        {
            this.Can.SubAddr = (byte)this.nudSubAddr.Value;
        }

        private void cbxCanAddr_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.maxMin = new MaxMin();
        }

        /// <summary>
        /// Startup turns guarding on itself, at a slightly shorter interval, and the box only
        /// shows that while the state is still Initializing.
        /// </summary>
        private void cbNodeGuard_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.cbNodeGuard.Checked)
            {
                this.Can.StopNodeGuard();
            }
            else if (this.state != CanMonitorState.Initializing)
            {
                this.Can.StartNodeGuard(this.Can.NodeGuardTime);
            }
        }

        /// <summary>
        /// Once a second: the node answers while node guarding moves the NMT counter.
        /// </summary>
        private void healthTimer_Tick(object sender, EventArgs e)
        {
            int count = this.Can.NmtCount;
            this.lbComms.Text = "NMT " + count.ToString() + (count != this.lastNmtCount ? ", node answering" : ", silent");
            this.lastNmtCount = count;
        }

        /// <summary>
        /// Frames arrive on the CAN timer threads, so the window is updated on its own thread.
        /// </summary>
        private void Post(StartEvent job)
        {
            try
            {
                BeginInvoke(job);
            }
            catch (InvalidOperationException)
            {
                // the window is closing and has no handle left
            }
        }

        private void Can_OnFrame(object sender, CanOpenFrame CANdata)
        {
            Post(delegate { this.lbxTraffic.Items.Add(CANdata.ToString()); });
        }

        private void Can_OnPDO(object sender, CanOpenPDO PDOdata)
        {
            Post(delegate { ShowWeight(PDOdata); });
        }

        /// <summary>
        /// Shows the weight of the selected node's sub-address, and the weight of each LDM.
        /// </summary>
        private void ShowWeight(CanOpenPDO PDO)
        {
            string text = this.Can.DataModeFloat ? PDO.fValue.ToString() : PDO.iValue.ToString();
            if (PDO.Source < 16)
            {
                this.ldmScanPanel1[PDO.Source].NetWeight = text;
                this.ldmScanPanel1[PDO.Source].Qualifier = PDO.Qualifier.ToString("X4");
            }
            if (PDO.CanAddr == this.Can.CanAddr && PDO.Source == this.Can.SubAddr)
            {
                this.tbWeight.Text = text;
                this.lbGrossNet.Text = this.Can.DataModeGross ? "Gross" : "Net";
                this.tbQualifier.Text = PDO.Qualifier.ToString("X4");
                // the value as shown, so that a float's min and max read as its weight does
                this.maxMin.Add(double.Parse(text));
                this.tbMaxMin.Text = this.maxMin.ToString();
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
