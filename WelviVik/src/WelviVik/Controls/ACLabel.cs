using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WelviVik.Controls
{
	/// <summary>
	/// Label that translates its text once, the first time the text is set.
	/// </summary>
	public class ACLabel : Label
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ACLabel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			TextChanged += _OnTextChanged;
		}

		/// <summary>
		/// Adds itself to the designer container before InitializeComponent runs.
		/// </summary>
		public ACLabel(System.ComponentModel.IContainer container)
		{
			/// Required for Windows.Forms Class Composition Designer support
			container.Add(this);

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			TextChanged += _OnTextChanged;
		}

		private void _OnTextChanged(object sender, EventArgs e) {
			// The handler removes itself first, so only the first text change is translated and a
			// Text change made during translation does not re-enter it.
			TextChanged -= _OnTextChanged;

			WelviVik.Localization.Localizer.Instance.TranslateComponent(this);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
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
