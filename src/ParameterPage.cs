/*
 * A tab page that builds one ParameterItem row for each Item element of an XML node and passes
 * user actions upward. The Refresh button raises RefreshClick, and each row's Set click is raised
 * again as the page's Click event with the same sender and arguments. Enumerating the page yields
 * its rows in document order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.Drawing;

namespace CanMonitor
{
    public class ParameterPage : TabPage, IEnumerable<ParameterItem>
    {
        List<ParameterItem> ParameterList;

        public event EventHandler RefreshClick;
        public event ParameterItem.ParameterEventHandler Click;

        private Button btRead;
        public ParameterPage()
        {
            InitializeComponent();
        }

        public void ConfigureParameterPage(XmlNode configuration)
        {
            // Only the first call builds rows; later calls change nothing. Until then
            // ParameterList is null, so the page must be configured before it is enumerated.
            if(ParameterList == null)
            {
                int index;
                
                ParameterList = new List<ParameterItem>();

                index = 1;
                foreach(XmlNode item in configuration)
                {
                    // Only children named exactly Item become rows. Other nodes are skipped and do
                    // not advance index.
                    if(item.Name.Equals("Item"))
                    {
                        ParameterItem pi = new ParameterItem(item);
                        // Rows start below the Refresh button, 19 pixels apart: row 1 at y=32, row
                        // 2 at y=51.
                        pi.Location = new Point(5, index*19+13);
                        pi.Name = "Item" + index.ToString();
                        pi.Size = new Size(304, 20);
                        pi.TabIndex = index;
                        pi.Click += new ParameterItem.ParameterEventHandler(item_Click);
                        
                        ParameterList.Add(pi);
                        index++;
                    }
                }
                Controls.AddRange(ParameterList.ToArray());
            }
        }

        private void btRead_Click(object sender, EventArgs e)
        {
            if(RefreshClick != null)
            {
                RefreshClick(this, e);
            }
        }

        void item_Click(ParameterItem sender, ParameterItem.ParameterEventArgs e)
        {
            if(Click != null)
            {
                Click(sender, e);
            }
        }

        #region IEnumerable<ParameterItem> Members

        public IEnumerator<ParameterItem> GetEnumerator()
        {
            return ParameterList.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ParameterList.GetEnumerator();
        }

        #endregion

        public void InitializeComponent()
        {
            btRead = new Button();
            btRead.Location = new Point(6, 6);
            btRead.Name = "btRead";
            btRead.Size = new Size(75, 23);
            btRead.TabIndex = 0;
            btRead.Text = "Refresh";
            btRead.UseVisualStyleBackColor = true;
            btRead.Click += new EventHandler(btRead_Click);

            Controls.Add(btRead);
        }

    }
}
