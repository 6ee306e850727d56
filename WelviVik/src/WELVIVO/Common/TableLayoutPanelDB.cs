using System.ComponentModel;
using System.Windows.Forms;

namespace WELVIVO.Common {
    /// <summary>
    /// Double-buffered TableLayoutPanel, so rebuilding its rows does not flicker.
    /// </summary>
    public class TableLayoutPanelDB : TableLayoutPanel {
        public TableLayoutPanelDB() {
            DoubleBuffered = true;
        }

        public TableLayoutPanelDB(IContainer container) : this() {
            container.Add(this);
        }

        /// <summary>
        /// Disposes every control not placed in row 0; the header row's controls stay alive.
        /// </summary>
        public void ClearAndDisposeTableExceptHeader() {
            WelviVik.Controls.TableLayoutPanelHelper.ClearButKeepHeader(this);
        }
    }
}
