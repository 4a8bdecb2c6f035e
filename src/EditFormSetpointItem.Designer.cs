namespace CanMonitor
{
    partial class EditFormSetpointItem
    {
        public void InitializeComponent()
        {
            this.tbSet = new System.Windows.Forms.TextBox();
            this.tbHyst = new System.Windows.Forms.TextBox();
            this.tbAction = new System.Windows.Forms.TextBox();
            // 
            // tbSet
            // 
            this.tbSet.Location = new System.Drawing.Point(0, 2);
            this.tbSet.Name = "tbSet";
            this.tbSet.Size = new System.Drawing.Size(68, 20);
            this.tbSet.TabIndex = 0;
            this.tbSet.TextChanged += new System.EventHandler(this.tbSet_TextChanged);
            // 
            // tbHyst
            // 
            this.tbHyst.Location = new System.Drawing.Point(74, 2);
            this.tbHyst.Name = "tbHyst";
            this.tbHyst.Size = new System.Drawing.Size(68, 20);
            this.tbHyst.TabIndex = 1;
            this.tbHyst.TextChanged += new System.EventHandler(this.tbHyst_TextChanged);
            // 
            // tbAction
            // 
            this.tbAction.Location = new System.Drawing.Point(148, 2);
            this.tbAction.Name = "tbAction";
            this.tbAction.Size = new System.Drawing.Size(68, 20);
            this.tbAction.TabIndex = 2;
            this.tbAction.TextChanged += new System.EventHandler(this.tbAction_TextChanged);
            // 
            // EditFormSetpointItem
            // 
            this.Controls.Add(this.tbAction);
            this.Controls.Add(this.tbHyst);
            this.Controls.Add(this.tbSet);
            this.Size = new System.Drawing.Size(216, 23);
        }

        public System.Windows.Forms.TextBox tbAction;
        public System.Windows.Forms.TextBox tbHyst;
        public System.Windows.Forms.TextBox tbSet;
    }
}
