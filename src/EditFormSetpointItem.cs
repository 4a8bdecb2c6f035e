/*
 * Row control with three text boxes, one change flag for each box and a combined Changed flag.
 * Every TextChanged event, including text set from code, sets its flag. Flags return to false only
 * through ClearChanged, so text edited back to its old value still counts as changed.
 */
using System;
using System.Windows.Forms;

namespace CanMonitor
{
    public partial class EditFormSetpointItem : Control
    {
        #region Public Properties
        public bool tbActionChanged
        {
            get
            {
                return _tbActionChanged;
            }
        }
        public bool tbHystChanged
        {
            get
            {
                return _tbHystChanged;
            }
        }
        public bool tbSetChanged
        {
            get
            {
                return _tbSetChanged;
            }
        }
        public bool Changed
        {
            get
            {
                return _Changed;
            }
        }
        /// <summary>
        /// Callers run this after filling the boxes from code, so that only later user edits are
        /// reported.
        /// </summary>
        public void ClearChanged()
        {
            _tbActionChanged = false;
            _tbHystChanged = false;
            _tbSetChanged = false;
            _Changed = false;
        }
        private bool _tbActionChanged;
        private bool _tbHystChanged;
        private bool _tbSetChanged;
        private bool _Changed;
        #endregion
        #region Constructor
        public EditFormSetpointItem()
        {
            InitializeComponent();
            this._tbActionChanged = false;
            this._tbHystChanged = false;
            this._tbSetChanged = false;
            this._Changed = false;
        }
        #endregion

        #region EventHandlers

        private void tbAction_TextChanged(object sender, EventArgs e)
        {
            _tbActionChanged = true; 
            // Changed stays equal to the OR of the three flags because each handler sets both, and
            // ClearChanged clears all four together.
            _Changed = true;
        }

        private void tbHyst_TextChanged(object sender, EventArgs e)
        {
            _tbHystChanged = true;
            _Changed = true;
        }

        private void tbSet_TextChanged(object sender, EventArgs e)
        {
            _tbSetChanged = true;
            _Changed = true;
        }
        #endregion
    }
}
