/*
 * A bold blue label that shows a setting's current choice and opens a context menu of all choices
 * when clicked. Items map translated display text to an untranslated value; the menu is rebuilt
 * from them on every opening, with the entry matching SelectedValue checked and then moved so that
 * it lines up with the label. Picking an entry sets SelectedValue, which updates the shown text,
 * raises PropertyChanged and SelectedValueChanged, and through the binding made by Setting writes
 * the value into the DataItem's Value3; NotifyPickItemClicked follows. Items should be added
 * before SelectedValue is set, because the shown text is looked up among them at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using WelviVik.Settings;

namespace WelviVik.Controls {
    public class ACSettingsPicklistBox : Label, INotifyPropertyChanged {
        /// <summary>
        /// Keys are translated display texts and values are untranslated values; two texts that
        /// translate to the same string share one key, so the later AddItem overwrites the earlier
        /// one.
        /// </summary>
        private class PickList : Dictionary<String, String> { }

        private PickList items_ = new PickList();
		public delegate void PickItemClickedCallback(DataItem dataItem, string value);

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenu;

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string info) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        private DataItem setting_;
        public DataItem Setting {
            get {
                return setting_;
            }
            set {
                // Only a different DataItem rebinds; replacing one clears every binding on the
                // control, not just the one to the old setting.
                if (setting_ != value) {
                    if (setting_ != null) {
                        DataBindings.Clear();
                    }

                    setting_ = value;
                    // SelectedValue is bound to Value3 with OnPropertyChanged, so each pick is
                    // written to the setting at once.
                    if (setting_ != null) {
                        (DataBindings.Add("SelectedValue", Setting, "Value3")).DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                    }
                }
            }
        }

        public void AddItem(string text) {
            AddItem(text, text);
        }
        public void AddItem(string text, string value) {
            // Null or empty text adds nothing.
            if (string.IsNullOrEmpty(text)) {
                return;
            }
            // For example, AddItem("Fast") stores the translation of "Fast" as the key and "Fast"
            // as the value.
            items_[WelviVik.Localization.Localizer.Instance.GetTranslation(text)] = value;
        }

        public void ClearItems() {
            items_.Clear();
        }

        private string selectedValue_;
        public string SelectedValue {
            get {
                return selectedValue_;
            }
            set {
                // Only a real change updates the text and raises events, so the binding writing
                // back the same value causes no further notifications.
                if (selectedValue_ != value) {
                    selectedValue_ = value;
                    // Shows the text of the item whose value matches, or the translation of the
                    // value itself if no item matches.
                    Text = _GetTranslatedItemText(value);
                    NotifyPropertyChanged("SelectedValue");
                    SelectedValueChanged(this, EventArgs.Empty);
                }
            }
        }
        // Mono's data binding writes SelectedValue back to its source only when this event is raised.
        public event EventHandler SelectedValueChanged = delegate { };

        Point contextMenuLocation_;
        ToolStripItem currentToolStripItem_;

        public ACSettingsPicklistBox() {
            InitializeComponent();

            // Gives the menu one item before its first opening; the Opening handler clears it and
            // adds the pick entries.
            contextMenu.Items.Add("-");
        }


        /// <summary>
        /// XOR flips underline only when it differs from mark; for example, a Bold font with mark
        /// true becomes Bold|Underline, and a new Font is created only when the style actually
        /// changes.
        /// </summary>
        private void _UpdateStyle(bool mark) {
            FontStyle newFontStyle = this.Font.Style;
            if (this.Font.Underline != mark) {
                newFontStyle ^= FontStyle.Underline;
            }

            if (this.Font.Style != newFontStyle) {
                this.Font = new Font(this.Font, newFontStyle);
            }
        }

        private void _OnMouseEnter(object sender, EventArgs e) {
            _UpdateStyle(true);
        }
        private void _OnMouseExit(object sender, EventArgs e) {
            _UpdateStyle(false);
        }

        #region Event Handlers - ContextMenu
        void _OnContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            // Entries from the previous opening are removed and disposed, and the remembered
            // current entry is reset.
            contextMenu.Items.ClearAndDispose();
            currentToolStripItem_ = null;
            foreach (KeyValuePair<string, string> keyValuePair in items_) {
                ToolStripButton newListItem = new ToolStripButton();
                newListItem.Text = keyValuePair.Key;
                newListItem.Tag = keyValuePair.Value;
                newListItem.AutoToolTip = false;

                newListItem.Click += _OnMenuItem_Click;

                contextMenu.Items.Add(newListItem);
                // The entry whose value equals SelectedValue is checked and remembered so the
                // Opened handler can align the menu on it.
                if (keyValuePair.Value == SelectedValue) {
                    newListItem.Checked = true;
                    currentToolStripItem_ = newListItem;
                }
            }
        }
        #endregion

		public event PickItemClickedCallback NotifyPickItemClicked = delegate(DataItem dataItem, String value) { };
        /// <summary>
        /// The clicked entry's text is the translated key, so it indexes items_ directly.
        /// NotifyPickItemClicked is raised after SelectedValue is set, so handlers see the new
        /// value, and it is raised even when the same entry is picked again.
        /// </summary>
        public virtual void _OnMenuItem_Click(object sender, EventArgs e) {
            ToolStripButton menuItem = (ToolStripButton)sender;
            String key = menuItem.Text;
            SelectedValue = items_[key];

            NotifyPickItemClicked(setting_, selectedValue_);
        }

        /// <summary>
        /// Leaves the checked entry at the click's X minus 1 and at the label's top plus 2. For
        /// example, label at screen (100,200), click at (30,5), entry at (2,30) in the menu: the
        /// menu opens at (130,205) with the entry at (132,235); Left += -32-1+30 gives the entry X
        /// 129, and Top += -35+2 gives the entry Y 202.
        /// </summary>
        private void _OnContextMenu_Opened(object sender, EventArgs e) {
            if (currentToolStripItem_ != null) {
                Point startPos = PointToScreen(new Point(0, 0));
                Point currentItemPos = contextMenu.PointToScreen(currentToolStripItem_.Bounds.Location);
                contextMenu.Left += (startPos.X - currentItemPos.X) - 1 + contextMenuLocation_.X;
                contextMenu.Top += (startPos.Y - currentItemPos.Y) + 2;
            }
        }

        void _OnClick(object sender, EventArgs e) {
            ACSettingsPicklistBox currentControl = (ACSettingsPicklistBox)sender;
            MouseEventArgs me = e as MouseEventArgs;
            // The click point is stored so the Opened handler can undo the horizontal offset it
            // causes.
            contextMenuLocation_ = new Point(me.X, me.Y);
            contextMenu.Show(currentControl, contextMenuLocation_);
        }

        /// <summary>
        /// Returns translated text of the item linked to the untranslated parameter.
        /// If untranslatedText matches an item pair, then returns the corresponding translated text.
        /// Else returns the translation of untranslatedText.
        /// </summary>
        /// <param name="untranslatedText"></param>
        /// <returns></returns>
        private string _GetTranslatedItemText(string untranslatedText) {
            string translatedText = null;
            // Linear search by value, and the first match wins.
            foreach (KeyValuePair<string, string> pair in items_) {
                if (pair.Value == untranslatedText) {
                    translatedText = pair.Key;
                    break;
                }
            }

            if (translatedText == null) {
                translatedText = Localization.Localizer.Instance.GetTranslation(untranslatedText);
            }

            return translatedText;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }

            // Clears the data binding to the DataItem when the control goes away.
            Setting = null;
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.AllowMerge = false;
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.ShowImageMargin = false;
            this.contextMenu.Size = new System.Drawing.Size(36, 4);
            this.contextMenu.BackColor = SystemColors.Control;
            this.contextMenu.Opened += new System.EventHandler(this._OnContextMenu_Opened);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this._OnContextMenu_Opening);
            // 
            // ACSettingsPicklistBox
            // 
            this.AutoSize = true;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Blue;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Size = new System.Drawing.Size(100, 23);
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.MouseLeave += new System.EventHandler(this._OnMouseExit);
            this.Click += new System.EventHandler(this._OnClick);
            this.MouseEnter += new System.EventHandler(this._OnMouseEnter);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
