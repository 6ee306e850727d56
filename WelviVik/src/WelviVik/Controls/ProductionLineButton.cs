using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using WelviVik.Localization;
using WelviVik.Logging;

namespace WelviVik.Controls
{
	/// <summary>
	/// Button of one production line (or "*" for all lines) on the profiles page. It shows unsaved
	/// edits with a trailing " *", a custom profile in blue, and the selection highlighted.
	/// </summary>
	public class ProductionLineButton : Button
	{
		public delegate void ButtonClickedCallback(string nativeDisplayName);
		public event ButtonClickedCallback NotifyButtonClicked = delegate { };

		private string nativeDisplayName_ = "";
		private bool isSelected_ = false;

		public ProductionLineButton()
		{
			UseVisualStyleBackColor = false;
			FlatStyle = FlatStyle.Flat;
			TextAlign = ContentAlignment.MiddleLeft;
			SetSelected(false);
			Click += _OnClick;
		}

		public bool IsSelected
		{
			get { return isSelected_; }
		}

		public void SetSelected(bool selected)
		{
			isSelected_ = selected;
			BackColor = selected ? SystemColors.GradientActiveCaption : SystemColors.Control;
			FlatAppearance.BorderSize = selected ? 2 : 1;
		}

		/// <summary>
		/// The native name is kept untranslated for comparison; modified marks unsaved edits and
		/// hasCustomProfile a line with its own profile.
		/// </summary>
		public void SetProductionLineDisplayName(string nativeName, bool modified, bool hasCustomProfile)
		{
			SvLog log = new SvLog(MethodBase.GetCurrentMethod());
			log.svLogScope();

			nativeDisplayName_ = nativeName;
			Text = Localizer.Instance.GetTranslation(nativeName) + (modified ? " *" : "");
			ForeColor = hasCustomProfile ? Color.Blue : SystemColors.ControlText;
		}

		public string GetNativeProductionLineDisplayName()
		{
			return nativeDisplayName_;
		}

		private void _OnClick(object sender, EventArgs e)
		{
			NotifyButtonClicked(nativeDisplayName_);
		}
	}
}
