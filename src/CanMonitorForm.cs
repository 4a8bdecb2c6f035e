/*
 * The main window. It hands its speed and address boxes to CCANmonitor, starts the CAN channel
 * once the window is shown, lists every frame that the bus carries or that the window sends, and
 * sends NMT start and stop and frames typed in as text. It shows the live weight of the selected
 * node and sub-address, the LDM items' weights, and whether the node answers node guarding. From
 * the configuration it builds the function buttons, a tab for each parameter page and a tree of
 * both, and runs their jobs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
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
            ConfigureParameters();
        }
        #endregion

        /// <summary>
        /// Fills the function buttons, one tab for each parameter page, and the tree of both.
        /// </summary>
        private void ConfigureParameters()
        {
            XmlNode buttons = Configuration.CheckConf("functionbuttons");
            this.functionButtonPanel1.Add(this.toolTip1, buttons);
            TreeNode buttonsNode = this.tvParameters.Nodes.Add("Function buttons");
            foreach (XmlNode item in buttons)
            {
                if (item.Name.ToLower().Equals("fbutton"))
                {
                    buttonsNode.Nodes.Add(ParameterNode(item));
                }
            }
            foreach (XmlNode element in Configuration.CheckConf("ParameterPages"))
            {
                if (element.Name.Equals("ParameterPage"))
                {
                    ParameterPage page = new ParameterPage();
                    page.Text = element["Name"].InnerText;
                    page.ConfigureParameterPage(element);
                    page.RefreshClick += new EventHandler(this.ParameterPage_RefreshClick);
                    page.Click += new ParameterItem.ParameterEventHandler(this.ParameterPage_Click);
                    this.tabControl1.TabPages.Add(page);
                    TreeNode pageNode = this.tvParameters.Nodes.Add(page.Text);
                    foreach (ParameterItem item in page)
                    {
                        pageNode.Nodes.Add(ParameterNode(item.Config));
                    }
                }
            }
        }

        private static SubTreeNode ParameterNode(XmlNode config)
        {
            PbCmdParam param = new PbCmdParam(config);
            SubTreeNode node = new SubTreeNode(param.ToString());
            if (config["CanOpen"] != null && !param.IsPDO)
            {
                node.Sdo = param.GetSDOIndex();
            }
            foreach (string name in new string[] { "CanOpen", "ModBus" })
            {
                if (config[name] != null)
                {
                    node.ParamText[name] = config[name].InnerText;
                }
            }
            return node;
        }

        private static bool IsFloat(PbCmdParam param)
        {
            return param.Type.ToUpper().Equals("FLOAT") || param.Type.ToUpper().Equals("SINGLE");
        }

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

        private void ListSent(TPCANMsg msg)
        {
            this.lbxTraffic.Items.Add("Sent " + CanOpenFrame.CreateCanOpenFrame(msg).ToString());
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
            ListSent(msg);
        }

        /// <summary>
        /// A function button's job follows from its fbutton element: an RPDO, the setpoint
        /// dialog, a read-only view, a command, or the edit dialog.
        /// </summary>
        private void functionButtonPanel1_FunctionClicked(object sender, EventArgs e)
        {
            PbCmdParam param = new PbCmdParam((XmlNode)((Button)sender).Tag);
            if (param.IsPDO)
            {
                int p = param.DataPattern;
                byte[] data = { (byte)p, (byte)(p >> 8), (byte)(p >> 16), (byte)(p >> 24) };
                CanOpenFrameType type = (CanOpenFrameType)Enum.Parse(typeof(CanOpenFrameType), "RPDO" + param.SubIndex.ToString());
                CanOpenPDO pdo = new CanOpenPDO(type, this.Can.CanAddr, data);
                this.Can.SendCANframe(pdo);
                ListSent(pdo.CanMsg);
            }
            else if (param.Type.ToUpper().Equals("SETPOINT"))
            {
                using (EditFormSetpoint form = new EditFormSetpoint(this.Can))
                {
                    form.ShowDialog();
                }
            }
            else if (param.Access.ToUpper().Equals("R"))
            {
                new EditFormShow(this.Can).Show(param);
            }
            else if (param.Access.ToUpper().Equals("W"))
            {
                CanOpenSDO sdo = this.Can.WriteSDO(param.GetSDOIndex(this.Can.SubAddr));
                if (sdo.Error)
                {
                    MessageBox.Show(this.Can.GetError(sdo), param.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                using (EditForm1 form = new EditForm1(this.Can))
                {
                    if (form.ShowDialog(param) == DialogResult.Abort)
                    {
                        MessageBox.Show(this.Can.GetError(), param.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }

        private void ParameterPage_RefreshClick(object sender, EventArgs e)
        {
            foreach (ParameterItem item in (ParameterPage)sender)
            {
                PbCmdParam param = new PbCmdParam(item.Config);
                CanOpenSDO sdo = this.Can.ReadSDO(param.GetSDOIndex(this.Can.SubAddr));
                if (sdo.Error)
                {
                    item.Value = "Error";
                }
                else
                {
                    item.Value = IsFloat(param) ? sdo.fValue.ToString() : sdo.iValue.ToString();
                }
                item.ValueEnabled = !sdo.Error;
            }
        }

        /// <summary>
        /// An item's Set writes its value.
        /// </summary>
        private void ParameterPage_Click(ParameterItem sender, ParameterItem.ParameterEventArgs e)
        {
            PbCmdParam param = new PbCmdParam(e.Config);
            try
            {
                SDOIndex index = param.GetSDOIndex(this.Can.SubAddr);
                CanOpenSDO sdo = IsFloat(param) ? this.Can.WriteSDO(index, float.Parse(sender.Value)) : this.Can.WriteSDO(index, int.Parse(sender.Value));
                if (sdo.Error)
                {
                    throw new CANException(this.Can.GetError(sdo));
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, param.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Selecting a parameter in the tree reads its object.
        /// </summary>
        private void tvParameters_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SubTreeNode node = e.Node as SubTreeNode;
            if (node == null || node.Sdo == null)
            {
                return;
            }
            CanOpenSDO sdo = this.Can.ReadSDO(node.Sdo);
            StringBuilder sb = new StringBuilder(node.Sdo.ToString());
            if (sdo.Error)
            {
                sb.Append(" Error" + this.Can.GetError(sdo));
            }
            else
            {
                sb.Append(" = " + sdo.iValue.ToString() + " (" + sdo.iValue.ToString("X8") + ")");
            }
            foreach (KeyValuePair<string, string> text in node.ParamText)
            {
                sb.Append(Environment.NewLine + text.Key + ": " + text.Value);
            }
            this.tbParameter.Text = sb.ToString();
        }
    }
}
