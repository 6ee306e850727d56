using System;
using System.Windows.Forms;

namespace WelviVik.Controls {
    /// <summary>
    /// Menu item that translates its text once, the first time the text is set.
    /// </summary>
    public class ACToolStripMenuItem : ToolStripMenuItem {
        public ACToolStripMenuItem() {
            TextChanged += _OnTextChanged;
        }

        private void _OnTextChanged(object sender, EventArgs e) {
            // The handler removes itself first, so only the first text change is translated.
            TextChanged -= _OnTextChanged;

            WelviVik.Localization.Localizer.Instance.TranslateComponent(this);
        }
    }
}
