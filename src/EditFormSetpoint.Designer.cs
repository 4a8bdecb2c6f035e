namespace CanMonitor
{
    partial class EditFormSetpoint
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
            this.bt0 = new System.Windows.Forms.Button();
            this.bt1 = new System.Windows.Forms.Button();
            this.bt2 = new System.Windows.Forms.Button();
            this.bt3 = new System.Windows.Forms.Button();
            this.btSetpoint = new System.Windows.Forms.Button();
            this.btHyst = new System.Windows.Forms.Button();
            this.btAction = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.editFormSetpointItem0 = new EditFormSetpointItem();
            this.editFormSetpointItem1 = new EditFormSetpointItem();
            this.editFormSetpointItem2 = new EditFormSetpointItem();
            this.editFormSetpointItem3 = new EditFormSetpointItem();
            this.SuspendLayout();
            // 
            // bt0
            // 
            this.bt0.Location = new System.Drawing.Point(1, 24);
            this.bt0.Name = "bt0";
            this.bt0.Size = new System.Drawing.Size(32, 23);
            this.bt0.TabIndex = 1;
            this.bt0.Text = "0";
            this.toolTip1.SetToolTip(this.bt0, "Re-Read Setpoint 0");
            this.bt0.UseVisualStyleBackColor = true;
            this.bt0.Click += new System.EventHandler(this.btReRead_Click);
            // 
            // bt1
            // 
            this.bt1.Location = new System.Drawing.Point(1, 47);
            this.bt1.Name = "bt1";
            this.bt1.Size = new System.Drawing.Size(32, 23);
            this.bt1.TabIndex = 2;
            this.bt1.Text = "1";
            this.toolTip1.SetToolTip(this.bt1, "Re-Read Setpoint 1");
            this.bt1.UseVisualStyleBackColor = true;
            this.bt1.Click += new System.EventHandler(this.btReRead_Click);
            // 
            // bt2
            // 
            this.bt2.Location = new System.Drawing.Point(1, 70);
            this.bt2.Name = "bt2";
            this.bt2.Size = new System.Drawing.Size(32, 23);
            this.bt2.TabIndex = 3;
            this.bt2.Text = "2";
            this.toolTip1.SetToolTip(this.bt2, "Re-Read Setpoint 2");
            this.bt2.UseVisualStyleBackColor = true;
            this.bt2.Click += new System.EventHandler(this.btReRead_Click);
            // 
            // bt3
            // 
            this.bt3.Location = new System.Drawing.Point(1, 93);
            this.bt3.Name = "bt3";
            this.bt3.Size = new System.Drawing.Size(32, 23);
            this.bt3.TabIndex = 4;
            this.bt3.Text = "3";
            this.toolTip1.SetToolTip(this.bt3, "Re-Read Setpoint 3");
            this.bt3.UseVisualStyleBackColor = true;
            this.bt3.Click += new System.EventHandler(this.btReRead_Click);
            // 
            // btSetpoint
            // 
            this.btSetpoint.Location = new System.Drawing.Point(39, 1);
            this.btSetpoint.Name = "btSetpoint";
            this.btSetpoint.Size = new System.Drawing.Size(68, 23);
            this.btSetpoint.TabIndex = 17;
            this.btSetpoint.Text = "SetPoint";
            this.toolTip1.SetToolTip(this.btSetpoint, "The Setpoint value in increments");
            this.btSetpoint.UseVisualStyleBackColor = true;
            // 
            // btHyst
            // 
            this.btHyst.Location = new System.Drawing.Point(113, 1);
            this.btHyst.Name = "btHyst";
            this.btHyst.Size = new System.Drawing.Size(68, 23);
            this.btHyst.TabIndex = 18;
            this.btHyst.Text = "Hyst.";
            this.toolTip1.SetToolTip(this.btHyst, "The Hysteresis (negative reverses output)");
            this.btHyst.UseVisualStyleBackColor = true;
            // 
            // btAction
            // 
            this.btAction.Location = new System.Drawing.Point(187, 1);
            this.btAction.Name = "btAction";
            this.btAction.Size = new System.Drawing.Size(68, 23);
            this.btAction.TabIndex = 19;
            this.btAction.Text = "Action";
            this.toolTip1.SetToolTip(this.btAction, "The Setpoint Source: 0=Gross, 1=Net");
            this.btAction.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(180, 126);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "OK";
            this.toolTip1.SetToolTip(this.btOK, "Save All and close");
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(12, 126);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 21;
            this.btCancel.Text = "Cancel";
            this.toolTip1.SetToolTip(this.btCancel, "Close without saving changes");
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // editFormSetpointItem0
            // 
            this.editFormSetpointItem0.Location = new System.Drawing.Point(39, 24);
            this.editFormSetpointItem0.Name = "editFormSetpointItem0";
            this.editFormSetpointItem0.Size = new System.Drawing.Size(216, 23);
            this.editFormSetpointItem0.TabIndex = 22;
            this.editFormSetpointItem0.Text = "0";
            // 
            // editFormSetpointItem1
            // 
            this.editFormSetpointItem1.Location = new System.Drawing.Point(39, 47);
            this.editFormSetpointItem1.Name = "editFormSetpointItem1";
            this.editFormSetpointItem1.Size = new System.Drawing.Size(216, 23);
            this.editFormSetpointItem1.TabIndex = 23;
            this.editFormSetpointItem1.Text = "editFormSetpointItem1";
            // 
            // editFormSetpointItem2
            // 
            this.editFormSetpointItem2.Location = new System.Drawing.Point(39, 70);
            this.editFormSetpointItem2.Name = "editFormSetpointItem2";
            this.editFormSetpointItem2.Size = new System.Drawing.Size(216, 23);
            this.editFormSetpointItem2.TabIndex = 24;
            this.editFormSetpointItem2.Text = "editFormSetpointItem2";
            // 
            // editFormSetpointItem3
            // 
            this.editFormSetpointItem3.Location = new System.Drawing.Point(39, 93);
            this.editFormSetpointItem3.Name = "editFormSetpointItem3";
            this.editFormSetpointItem3.Size = new System.Drawing.Size(216, 23);
            this.editFormSetpointItem3.TabIndex = 25;
            this.editFormSetpointItem3.Text = "editFormSetpointItem3";
            // 
            // EditFormSetpoint
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(267, 161);
            this.ControlBox = false;
            this.Controls.Add(this.editFormSetpointItem3);
            this.Controls.Add(this.editFormSetpointItem2);
            this.Controls.Add(this.editFormSetpointItem1);
            this.Controls.Add(this.editFormSetpointItem0);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btAction);
            this.Controls.Add(this.btHyst);
            this.Controls.Add(this.btSetpoint);
            this.Controls.Add(this.bt3);
            this.Controls.Add(this.bt2);
            this.Controls.Add(this.bt1);
            this.Controls.Add(this.bt0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EditFormSetpoint";
            this.Text = "Setpoint Settings";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button bt0;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button bt1;
        private System.Windows.Forms.Button bt2;
        private System.Windows.Forms.Button bt3;
        private System.Windows.Forms.Button btSetpoint;
        private System.Windows.Forms.Button btHyst;
        private System.Windows.Forms.Button btAction;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private EditFormSetpointItem editFormSetpointItem0;
        private EditFormSetpointItem editFormSetpointItem1;
        private EditFormSetpointItem editFormSetpointItem2;
        private EditFormSetpointItem editFormSetpointItem3;
        private System.Windows.Forms.DialogResult result;

        private CCANmonitor Can;
    }
}
