namespace CanMonitor
{
    partial class CanMonitorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbCanSpeed = new System.Windows.Forms.Label();
            this.cbxCanSpeed = new System.Windows.Forms.ComboBox();
            this.lbCanAddr = new System.Windows.Forms.Label();
            this.cbxCanAddr = new System.Windows.Forms.ComboBox();
            this.btStart = new System.Windows.Forms.Button();
            this.btStop = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpTraffic = new System.Windows.Forms.TabPage();
            this.lbxTraffic = new System.Windows.Forms.ListBox();
            this.tbFrame = new System.Windows.Forms.TextBox();
            this.btSend = new System.Windows.Forms.Button();
            this.lbStatus = new System.Windows.Forms.Label();
            this.cbNodeGuard = new System.Windows.Forms.CheckBox();
            this.lbSubAddr = new System.Windows.Forms.Label();
            this.nudSubAddr = new System.Windows.Forms.NumericUpDown();
            this.lbWeight = new System.Windows.Forms.Label();
            this.tbWeight = new System.Windows.Forms.TextBox();
            this.lbGrossNet = new System.Windows.Forms.Label();
            this.lbQualifier = new System.Windows.Forms.Label();
            this.tbQualifier = new System.Windows.Forms.TextBox();
            this.lbMaxMin = new System.Windows.Forms.Label();
            this.tbMaxMin = new System.Windows.Forms.TextBox();
            this.ldmScanPanel1 = new LdmScanPanel();
            this.lbComms = new System.Windows.Forms.Label();
            this.healthTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tpFunctions = new System.Windows.Forms.TabPage();
            this.functionButtonPanel1 = new FunctionButtonPanel();
            this.tpTree = new System.Windows.Forms.TabPage();
            this.tvParameters = new System.Windows.Forms.TreeView();
            this.tbParameter = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudSubAddr)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tpTraffic.SuspendLayout();
            this.tpFunctions.SuspendLayout();
            this.tpTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbCanSpeed
            // 
            this.lbCanSpeed.AutoSize = true;
            this.lbCanSpeed.Location = new System.Drawing.Point(9, 15);
            this.lbCanSpeed.Name = "lbCanSpeed";
            this.lbCanSpeed.Size = new System.Drawing.Size(38, 13);
            this.lbCanSpeed.TabIndex = 0;
            this.lbCanSpeed.Text = "Speed";
            // 
            // cbxCanSpeed
            // 
            this.cbxCanSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCanSpeed.Location = new System.Drawing.Point(53, 12);
            this.cbxCanSpeed.Name = "cbxCanSpeed";
            this.cbxCanSpeed.Size = new System.Drawing.Size(90, 21);
            this.cbxCanSpeed.TabIndex = 1;
            // 
            // lbCanAddr
            // 
            this.lbCanAddr.AutoSize = true;
            this.lbCanAddr.Location = new System.Drawing.Point(152, 15);
            this.lbCanAddr.Name = "lbCanAddr";
            this.lbCanAddr.Size = new System.Drawing.Size(45, 13);
            this.lbCanAddr.TabIndex = 2;
            this.lbCanAddr.Text = "Address";
            // 
            // cbxCanAddr
            // 
            this.cbxCanAddr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCanAddr.Location = new System.Drawing.Point(203, 12);
            this.cbxCanAddr.Name = "cbxCanAddr";
            this.cbxCanAddr.Size = new System.Drawing.Size(50, 21);
            this.cbxCanAddr.TabIndex = 3;
            // 
            // btStart
            // 
            this.btStart.Location = new System.Drawing.Point(262, 11);
            this.btStart.Name = "btStart";
            this.btStart.Size = new System.Drawing.Size(75, 23);
            this.btStart.TabIndex = 4;
            this.btStart.Text = "Start";
            this.btStart.UseVisualStyleBackColor = true;
            this.btStart.Click += new System.EventHandler(this.btStart_Click);
            // 
            // btStop
            // 
            this.btStop.Location = new System.Drawing.Point(343, 11);
            this.btStop.Name = "btStop";
            this.btStop.Size = new System.Drawing.Size(75, 23);
            this.btStop.TabIndex = 5;
            this.btStop.Text = "Stop";
            this.btStop.UseVisualStyleBackColor = true;
            this.btStop.Click += new System.EventHandler(this.btStop_Click);
            // 
            // cbNodeGuard
            // 
            this.cbNodeGuard.AutoSize = true;
            this.cbNodeGuard.Location = new System.Drawing.Point(428, 14);
            this.cbNodeGuard.Name = "cbNodeGuard";
            this.cbNodeGuard.Size = new System.Drawing.Size(84, 17);
            this.cbNodeGuard.TabIndex = 10;
            this.cbNodeGuard.Text = "Node guard";
            this.cbNodeGuard.UseVisualStyleBackColor = true;
            this.cbNodeGuard.CheckedChanged += new System.EventHandler(this.cbNodeGuard_CheckedChanged);
            // 
            // lbSubAddr
            // 
            this.lbSubAddr.AutoSize = true;
            this.lbSubAddr.Location = new System.Drawing.Point(9, 46);
            this.lbSubAddr.Name = "lbSubAddr";
            this.lbSubAddr.Size = new System.Drawing.Size(26, 13);
            this.lbSubAddr.TabIndex = 11;
            this.lbSubAddr.Text = "Sub";
            // 
            // nudSubAddr
            // 
            this.nudSubAddr.Location = new System.Drawing.Point(53, 43);
            this.nudSubAddr.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudSubAddr.Name = "nudSubAddr";
            this.nudSubAddr.Size = new System.Drawing.Size(50, 20);
            this.nudSubAddr.TabIndex = 12;
            this.nudSubAddr.ValueChanged += new System.EventHandler(this.nudSubAddr_ValueChanged);
            // 
            // lbWeight
            // 
            this.lbWeight.AutoSize = true;
            this.lbWeight.Location = new System.Drawing.Point(152, 46);
            this.lbWeight.Name = "lbWeight";
            this.lbWeight.Size = new System.Drawing.Size(41, 13);
            this.lbWeight.TabIndex = 13;
            this.lbWeight.Text = "Weight";
            // 
            // tbWeight
            // 
            this.tbWeight.Location = new System.Drawing.Point(203, 43);
            this.tbWeight.Name = "tbWeight";
            this.tbWeight.ReadOnly = true;
            this.tbWeight.Size = new System.Drawing.Size(90, 20);
            this.tbWeight.TabIndex = 14;
            this.tbWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbGrossNet
            // 
            this.lbGrossNet.AutoSize = true;
            this.lbGrossNet.Location = new System.Drawing.Point(297, 46);
            this.lbGrossNet.Name = "lbGrossNet";
            this.lbGrossNet.Size = new System.Drawing.Size(34, 13);
            this.lbGrossNet.TabIndex = 15;
            // 
            // lbQualifier
            // 
            this.lbQualifier.AutoSize = true;
            this.lbQualifier.Location = new System.Drawing.Point(340, 46);
            this.lbQualifier.Name = "lbQualifier";
            this.lbQualifier.Size = new System.Drawing.Size(45, 13);
            this.lbQualifier.TabIndex = 16;
            this.lbQualifier.Text = "Qualifier";
            // 
            // tbQualifier
            // 
            this.tbQualifier.Location = new System.Drawing.Point(391, 43);
            this.tbQualifier.Name = "tbQualifier";
            this.tbQualifier.ReadOnly = true;
            this.tbQualifier.Size = new System.Drawing.Size(45, 20);
            this.tbQualifier.TabIndex = 17;
            // 
            // lbMaxMin
            // 
            this.lbMaxMin.AutoSize = true;
            this.lbMaxMin.Location = new System.Drawing.Point(445, 46);
            this.lbMaxMin.Name = "lbMaxMin";
            this.lbMaxMin.Size = new System.Drawing.Size(52, 13);
            this.lbMaxMin.TabIndex = 18;
            this.lbMaxMin.Text = "Min,Max,N";
            // 
            // tbMaxMin
            // 
            this.tbMaxMin.Location = new System.Drawing.Point(508, 43);
            this.tbMaxMin.Name = "tbMaxMin";
            this.tbMaxMin.ReadOnly = true;
            this.tbMaxMin.Size = new System.Drawing.Size(120, 20);
            this.tbMaxMin.TabIndex = 19;
            // 
            // ldmScanPanel1
            // 
            this.ldmScanPanel1.Name = "ldmScanPanel1";
            this.ldmScanPanel1.Text = "LDM";
            this.ldmScanPanel1.UseVisualStyleBackColor = true;
            // 
            // lbComms
            // 
            this.lbComms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbComms.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbComms.Location = new System.Drawing.Point(440, 441);
            this.lbComms.Name = "lbComms";
            this.lbComms.Size = new System.Drawing.Size(200, 19);
            this.lbComms.TabIndex = 20;
            // 
            // healthTimer
            // 
            this.healthTimer.Interval = 1000;
            this.healthTimer.Tick += new System.EventHandler(this.healthTimer_Tick);
            // 
            // tpFunctions
            // 
            this.tpFunctions.Controls.Add(this.functionButtonPanel1);
            this.tpFunctions.Name = "tpFunctions";
            this.tpFunctions.Padding = new System.Windows.Forms.Padding(3);
            this.tpFunctions.Text = "Functions";
            this.tpFunctions.UseVisualStyleBackColor = true;
            // 
            // functionButtonPanel1
            // 
            this.functionButtonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.functionButtonPanel1.Name = "functionButtonPanel1";
            this.functionButtonPanel1.FunctionClicked += new System.EventHandler(this.functionButtonPanel1_FunctionClicked);
            // 
            // tpTree
            // 
            this.tpTree.Controls.Add(this.tbParameter);
            this.tpTree.Controls.Add(this.tvParameters);
            this.tpTree.Name = "tpTree";
            this.tpTree.Padding = new System.Windows.Forms.Padding(3);
            this.tpTree.Text = "Tree";
            this.tpTree.UseVisualStyleBackColor = true;
            // 
            // tvParameters
            // 
            this.tvParameters.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvParameters.HideSelection = false;
            this.tvParameters.Name = "tvParameters";
            this.tvParameters.Size = new System.Drawing.Size(300, 302);
            this.tvParameters.TabIndex = 0;
            this.tvParameters.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvParameters_AfterSelect);
            // 
            // tbParameter
            // 
            this.tbParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbParameter.Multiline = true;
            this.tbParameter.Name = "tbParameter";
            this.tbParameter.ReadOnly = true;
            this.tbParameter.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tpTraffic);
            this.tabControl1.Controls.Add(this.tpFunctions);
            this.tabControl1.Controls.Add(this.ldmScanPanel1);
            this.tabControl1.Controls.Add(this.tpTree);
            this.tabControl1.Location = new System.Drawing.Point(12, 70);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(616, 334);
            this.tabControl1.TabIndex = 6;
            // 
            // tpTraffic
            // 
            this.tpTraffic.Controls.Add(this.lbxTraffic);
            this.tpTraffic.Location = new System.Drawing.Point(4, 22);
            this.tpTraffic.Name = "tpTraffic";
            this.tpTraffic.Padding = new System.Windows.Forms.Padding(3);
            this.tpTraffic.Size = new System.Drawing.Size(608, 308);
            this.tpTraffic.TabIndex = 0;
            this.tpTraffic.Text = "Traffic";
            this.tpTraffic.UseVisualStyleBackColor = true;
            // 
            // lbxTraffic
            // 
            this.lbxTraffic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxTraffic.IntegralHeight = false;
            this.lbxTraffic.Location = new System.Drawing.Point(3, 3);
            this.lbxTraffic.Name = "lbxTraffic";
            this.lbxTraffic.Size = new System.Drawing.Size(602, 302);
            this.lbxTraffic.TabIndex = 0;
            // 
            // tbFrame
            // 
            this.tbFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbFrame.Location = new System.Drawing.Point(12, 412);
            this.tbFrame.Name = "tbFrame";
            this.tbFrame.Size = new System.Drawing.Size(240, 20);
            this.tbFrame.TabIndex = 7;
            // 
            // btSend
            // 
            this.btSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btSend.Location = new System.Drawing.Point(258, 410);
            this.btSend.Name = "btSend";
            this.btSend.Size = new System.Drawing.Size(75, 23);
            this.btSend.TabIndex = 8;
            this.btSend.Text = "Send";
            this.btSend.UseVisualStyleBackColor = true;
            this.btSend.Click += new System.EventHandler(this.btSend_Click);
            // 
            // lbStatus
            // 
            this.lbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbStatus.Location = new System.Drawing.Point(0, 441);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(440, 19);
            this.lbStatus.TabIndex = 9;
            this.lbStatus.Text = "Idle";
            // 
            // CanMonitorForm
            // 
            this.AcceptButton = this.btSend;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 460);
            this.Controls.Add(this.lbComms);
            this.Controls.Add(this.tbMaxMin);
            this.Controls.Add(this.lbMaxMin);
            this.Controls.Add(this.tbQualifier);
            this.Controls.Add(this.lbQualifier);
            this.Controls.Add(this.lbGrossNet);
            this.Controls.Add(this.tbWeight);
            this.Controls.Add(this.lbWeight);
            this.Controls.Add(this.nudSubAddr);
            this.Controls.Add(this.lbSubAddr);
            this.Controls.Add(this.cbNodeGuard);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.btSend);
            this.Controls.Add(this.tbFrame);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btStop);
            this.Controls.Add(this.btStart);
            this.Controls.Add(this.cbxCanAddr);
            this.Controls.Add(this.lbCanAddr);
            this.Controls.Add(this.cbxCanSpeed);
            this.Controls.Add(this.lbCanSpeed);
            this.Name = "CanMonitorForm";
            this.Text = "CAN Monitor";
            this.Shown += new System.EventHandler(this.CanMonitorForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CanMonitorForm_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tpTraffic.ResumeLayout(false);
            this.tpFunctions.ResumeLayout(false);
            this.tpTree.ResumeLayout(false);
            this.tpTree.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSubAddr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbCanSpeed;
        internal System.Windows.Forms.ComboBox cbxCanSpeed;
        private System.Windows.Forms.Label lbCanAddr;
        internal System.Windows.Forms.ComboBox cbxCanAddr;
        internal System.Windows.Forms.Button btStart;
        internal System.Windows.Forms.Button btStop;
        internal System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpTraffic;
        internal System.Windows.Forms.ListBox lbxTraffic;
        internal System.Windows.Forms.TextBox tbFrame;
        internal System.Windows.Forms.Button btSend;
        internal System.Windows.Forms.Label lbStatus;
        internal System.Windows.Forms.CheckBox cbNodeGuard;
        private System.Windows.Forms.Label lbSubAddr;
        internal System.Windows.Forms.NumericUpDown nudSubAddr;
        private System.Windows.Forms.Label lbWeight;
        internal System.Windows.Forms.TextBox tbWeight;
        internal System.Windows.Forms.Label lbGrossNet;
        private System.Windows.Forms.Label lbQualifier;
        internal System.Windows.Forms.TextBox tbQualifier;
        private System.Windows.Forms.Label lbMaxMin;
        internal System.Windows.Forms.TextBox tbMaxMin;
        internal LdmScanPanel ldmScanPanel1;
        internal System.Windows.Forms.Label lbComms;
        private System.Windows.Forms.Timer healthTimer;
        private System.Windows.Forms.ToolTip toolTip1;
        internal System.Windows.Forms.TabPage tpFunctions;
        internal FunctionButtonPanel functionButtonPanel1;
        internal System.Windows.Forms.TabPage tpTree;
        internal System.Windows.Forms.TreeView tvParameters;
        internal System.Windows.Forms.TextBox tbParameter;
    }
}
