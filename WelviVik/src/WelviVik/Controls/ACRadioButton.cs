using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WelviVik.Controls
{
	/// <summary>
	/// Radio button that translates its first text and exposes Checked as a string for binding.
	/// </summary>
	public class ACRadioButton : RadioButton
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ACRadioButton()		
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            TextChanged += _OnTextChanged;
        }

        private void _OnTextChanged(object sender, EventArgs e) {
            // The handler removes itself first, so only the first text change is translated.
            TextChanged -= _OnTextChanged;

            WelviVik.Localization.Localizer.Instance.TranslateComponent(this);
        }


        /// <summary>
        /// Reads as lowercase "true" or "false". The setter accepts any text bool.TryParse accepts,
        /// ignores null or unparsable text, and leaves Checked alone when the value is already
        /// equal.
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
        public event EventHandler NotifyCheckedStringChanged = delegate { };
        // Data binding writes CheckedString back to its source only when this event is raised.
        public event EventHandler CheckedStringChanged = delegate { };
		/// <summary>
		/// Raised on every Checked change, including changes made through CheckedString.
		/// </summary>
		protected override void OnCheckedChanged(EventArgs e) {
			base.OnCheckedChanged(e);
            NotifyCheckedStringChanged(this, EventArgs.Empty);
            CheckedStringChanged(this, EventArgs.Empty);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
