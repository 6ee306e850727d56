using System;
using System.Windows.Forms;

namespace WelviVik.Controls {
    /// <summary>
    /// Tool strip that holds a plugin's menu captions and buttons.
    /// </summary>
    public class ActionMenu : ToolStrip {
    }

    /// <summary>
    /// Caption line of an action menu; translates its text once, the first time it is set.
    /// </summary>
    public class ActionMenuCaption : ToolStripStatusLabel {
        public ActionMenuCaption() {
            TextChanged += _OnTextChanged;
        }

        private void _OnTextChanged(object sender, EventArgs e) {
            // The handler removes itself first, so only the first text change is translated.
            TextChanged -= _OnTextChanged;

            WelviVik.Localization.Localizer.Instance.TranslateComponent(this);
        }
    }

    /// <summary>
    /// Link-style button of an action menu; translates its text once, the first time it is set.
    /// </summary>
    public class ActionMenuButton : ToolStripButton {
        public ActionMenuButton() {
            TextChanged += _OnTextChanged;
        }

        private void _OnTextChanged(object sender, EventArgs e) {
            // The handler removes itself first, so only the first text change is translated.
            TextChanged -= _OnTextChanged;

            WelviVik.Localization.Localizer.Instance.TranslateComponent(this);
        }

        /// <summary>
        /// A disabled button shows its text greyed out.
        /// </summary>
        public void SetEnabled(bool enabled) {
            Enabled = enabled;
        }
    }
}
