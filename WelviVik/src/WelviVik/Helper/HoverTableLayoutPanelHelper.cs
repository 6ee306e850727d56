using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using WelviVik.Logging;

namespace WelviVik.Helper
{
    /// <summary>
    /// Makes the rows of a table selectable with hyperlink-style labels. A row counts as selectable
    /// when column 0 holds a label; a click on any other row selects the selectable row above it.
    /// </summary>
    public class HoverTableLayoutPanelHelper
    {
        public delegate void SelectedRowChangedCallback(int row);
        public event SelectedRowChangedCallback NotifySelectedRowChanged = delegate (int row) { };

        private TableLayoutPanel table_;
        private int selectedRow_ = -1;
        private string storedSelection_;

        public HoverTableLayoutPanelHelper(TableLayoutPanel table)
        {
            table_ = table;
        }

        /// <summary>
        /// -1 when no row is selected.
        /// </summary>
        public int SelectedRow
        {
            get { return selectedRow_; }
        }

        /// <summary>
        /// Remembers the selected row by its column-0 text, so that it survives a rebuild of the rows.
        /// </summary>
        public void StoreSelection()
        {
            Control control = selectedRow_ >= 0 ? table_.GetControlFromPosition(0, selectedRow_) : null;
            storedSelection_ = control != null ? control.Text : null;
            selectedRow_ = -1;
        }

        /// <summary>
        /// Selects the row whose column-0 text was stored again, and reports it.
        /// </summary>
        public void RestoreSelection()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            for (int row = 0; storedSelection_ != null && row < table_.RowCount; row++)
            {
                Control control = table_.GetControlFromPosition(0, row);
                if (control != null && control.Text == storedSelection_)
                {
                    _SelectRow(row);
                    break;
                }
            }
        }

        public Label CreateTableLabel(string text)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.ForeColor = Color.Blue;
            label.Cursor = Cursors.Hand;
            label.MouseEnter += (sender, e) => label.Font = new Font(label.Font, label.Font.Style | FontStyle.Underline);
            label.MouseLeave += (sender, e) => label.Font = new Font(label.Font, label.Font.Style & ~FontStyle.Underline);
            label.Click += _OnLabelClick;
            return label;
        }

        private void _OnLabelClick(object sender, EventArgs e)
        {
            int row = table_.GetCellPosition((Control)sender).Row;
            while (row >= 0 && table_.GetControlFromPosition(0, row) == null)
            {
                row--;
            }
            if (row >= 0)
            {
                _SelectRow(row);
            }
        }

        private void _SelectRow(int row)
        {
            for (int r = 0; r < table_.RowCount; r++)
            {
                Control control = table_.GetControlFromPosition(0, r);
                if (control != null)
                {
                    control.BackColor = (r == row) ? SystemColors.GradientInactiveCaption : Color.Transparent;
                }
            }
            selectedRow_ = row;
            NotifySelectedRowChanged(row);
        }
    }
}
