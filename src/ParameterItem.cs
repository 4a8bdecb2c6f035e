/*
 * A single parameter row: a label showing the Name element of its XML node, a text box for the
 * value, and a Set button. Editing the text enables Set, and pressing Set raises Click with the
 * row's XML node and disables the button again. Writing Value from code also leaves Set disabled,
 * so a value read back is not shown as a pending edit.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace CanMonitor
{
    public class ParameterItem: Control
    {
        bool valueEnabled;
        XmlNode config = null;

        public event ParameterEventHandler Click;

        #region Controls
        private Button btSet;
        private TextBox textBox1;
        private Label label1;
        #endregion 

        public XmlNode Config
        {
            get
            {
                return config;
            }
        }

        public String Value
        {
            get
            {
                return textBox1.Text;
            }
            set
            {
                textBox1.Text = value;
                // Must come after the assignment, because changing the text fires TextChanged,
                // which enables the button.
                btSet.Enabled = false;
            }
        }

        public bool ValueEnabled
        {
            get
            {
                return valueEnabled;
            }
            set
            {
                // Only the background changes, white when enabled and light grey when not. The
                // text box stays editable either way.
                valueEnabled = value;
                if(value)
                {
                    textBox1.BackColor = Color.White;
                }
                else
                {
                    textBox1.BackColor = Color.LightGray;
                }
            }
        }

        public void btSet_Click(object sender, System.EventArgs e)
        {
            if (Click != null)
            {
                Click(this, new ParameterEventArgs(config));
            }
            // Runs whether or not anyone handles Click, so the button stays disabled until the
            // text is edited again.
            btSet.Enabled = false;
        }

        public ParameterItem()
        {
            InitializeComponent();
        }

        public ParameterItem(XmlNode configuration)
            : base()
        {
            config = configuration;
            InitializeComponent();
            try
            {
                // If the node has no Name element, the lookup yields null, the exception is
                // swallowed and the label stays empty.
                label1.Text = config["Name"].InnerText;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Carries the XML node of the row whose Set was pressed, so a handler can read that item's
        /// definition.
        /// </summary>
        public class ParameterEventArgs : EventArgs
        {
            XmlNode config;

            public XmlNode Config
            {
                get
                {
                    return config;
                }
            }

            public ParameterEventArgs(XmlNode Config)
            {
                config = Config;
            }
        }
        public delegate void ParameterEventHandler(ParameterItem sender, ParameterItem.ParameterEventArgs e);

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            btSet.Enabled = true;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(label1.Text);
            sb.Append('-');
            sb.Append(textBox1.Text);
            return sb.ToString();
        }

        public void InitializeComponent()
        {
            label1 = new Label();
            textBox1 = new TextBox();
            btSet = new Button();

            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(1, 3);
            label1.Name = "label1";
            label1.Size = new Size(35, 13);
            label1.TabIndex = 2;
            // 
            // textBox1
            // 
            textBox1.Location = new Point(140, 0);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(109, 20);
            textBox1.TabIndex = 1;
            textBox1.TextAlign = HorizontalAlignment.Right;
            textBox1.TextChanged += new EventHandler(textBox1_TextChanged);
            // 
            // btSet
            // 
            btSet.Location = new Point(249, 0);
            btSet.Name = "btSet";
            btSet.Size = new Size(55, 20);
            btSet.TabIndex = 0;
            btSet.Text = "Set";
            btSet.UseVisualStyleBackColor = true;
            btSet.Click += new EventHandler(btSet_Click);
            btSet.Enabled = false;

            Controls.Add(btSet);
            Controls.Add(textBox1);
            Controls.Add(label1);
            Location = new Point(6, 35);
            Size = new Size(304, 20);
        }

    }
}
