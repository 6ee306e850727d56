using System;
using System.Windows.Forms;

namespace WelviVik.Controls {
    /// <summary>
    /// Group box that translates its text once, the first time the text is set.
    /// </summary>
    public class ACGroupBox : GroupBox {
        public ACGroupBox() {
            TextChanged += _OnTextChanged;
        }

        private void _OnTextChanged(object sender, EventArgs e) {
            // The handler removes itself first, so only the first text change is translated.
            TextChanged -= _OnTextChanged;

            WelviVik.Localization.Localizer.Instance.TranslateComponent(this);
        }
    }
}
