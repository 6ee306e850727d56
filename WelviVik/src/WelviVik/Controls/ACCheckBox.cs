using System;
using System.Windows.Forms;

namespace WelviVik.Controls {
    /// <summary>
    /// Check box that translates its first text and exposes Checked as a string for binding.
    /// </summary>
    public class ACCheckBox : CheckBox {
        public ACCheckBox() {
            TextChanged += _OnTextChanged;
        }

        private void _OnTextChanged(object sender, EventArgs e) {
            // The handler removes itself first, so only the first text change is translated.
            TextChanged -= _OnTextChanged;

            WelviVik.Localization.Localizer.Instance.TranslateComponent(this);
        }

        /// <summary>
        /// Reads as lowercase "true" or "false"; null or unparsable text is ignored.
        /// </summary>
        public string CheckedString {
            get {
                return Checked.ToString().ToLowerInvariant();
            }
            set {
                bool parsedValue;
                if (bool.TryParse(value, out parsedValue) && (Checked != parsedValue)) {
                    Checked = parsedValue;
                }
            }
        }
        /// <summary>
        /// Data binding writes CheckedString back to its source only when this event is raised.
        /// </summary>
        public event EventHandler CheckedStringChanged = delegate { };

        protected override void OnCheckedChanged(EventArgs e) {
            base.OnCheckedChanged(e);
            CheckedStringChanged(this, EventArgs.Empty);
        }
    }
}
