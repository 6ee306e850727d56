using System.Windows.Forms;

namespace WelviVik.Controls
{
	/// <summary>
	/// Adds rows one by one to a one-column TableLayoutPanel whose row 0 is a header.
	/// </summary>
	public class TableLayoutPanelHelper
	{
		private TableLayoutPanel table_;

		public TableLayoutPanelHelper(TableLayoutPanel table)
		{
			table_ = table;
		}

		/// <summary>
		/// Appends a row with the given style; a null control leaves the row empty as a spacer.
		/// </summary>
		public void AddRow(RowStyle rowStyle, Control control)
		{
			table_.RowStyles.Add(rowStyle);
			table_.RowCount = table_.RowStyles.Count;
			if (control != null)
			{
				control.Dock = DockStyle.Fill;
				table_.Controls.Add(control, 0, table_.RowCount - 1);
			}
		}

		/// <summary>
		/// Disposes every control below the header row and goes back to the header row alone.
		/// </summary>
		public static void ClearButKeepHeader(TableLayoutPanel table)
		{
			for (int i = table.Controls.Count - 1; i >= 0; i--)
			{
				Control control = table.Controls[i];
				if (table.GetRow(control) > 0)
				{
					table.Controls.Remove(control);
					control.Dispose();
				}
			}
			while (table.RowStyles.Count > 1)
			{
				table.RowStyles.RemoveAt(table.RowStyles.Count - 1);
			}
			table.RowCount = 1;
		}
	}
}
