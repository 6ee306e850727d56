using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using WelviVik.Localization;
using WelviVik.Logging;
using WelviVik.Settings;

namespace WelviVik.Controls {
    /// <summary>
    /// Builds the settings controls of a page from the settings node of a "%Layout" profile:
    /// &lt;section caption="..."&gt;&lt;setting path="element/@attribute" caption="..." default="..."
    /// [min="..." max="..." step="..."]&gt;[&lt;choice value="..." caption="..."/&gt;...]&lt;/setting&gt;...&lt;/section&gt;.
    /// The path is relative to the settings node; a range offers each step as a choice.
    /// </summary>
    public static class LayoutManager {
        /// <summary>
        /// Replaces the controls of parent with one ACSettingsSection per section, each setting a
        /// caption and an ACSettingsPicklistBox bound to a new DataItem of items.
        /// </summary>
        public static void CreateLayout(XmlNode templateSettings, XmlNode profileSettings, DataItems items, string settingsXPath, Control parent, object last) {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            parent.Controls.ClearAndDispose();
            if (templateSettings == null) {
                return;
            }
            List<ACSettingsPicklistBox> boxes = new List<ACSettingsPicklistBox>();
            foreach (XmlNode nodeSection in templateSettings.SelectNodes("section")) {
                ACSettingsSection section = new ACSettingsSection();
                section.SetCaption(Localizer.Instance.GetTranslation(_Attribute(nodeSection, "caption")));
                TableLayoutPanel table = section.tableLayoutPanel;
                table.RowCount = 0;
                table.RowStyles.Clear();
                foreach (XmlNode nodeSetting in nodeSection.SelectNodes("setting")) {
                    string path = _Attribute(nodeSetting, "path");
                    int at = path.LastIndexOf('@');
                    string elementXPath = settingsXPath + ((at > 0) ? "/" + path.Substring(0, at).TrimEnd('/') : "");
                    DataItem dataItem = new DataItem(items, elementXPath, path.Substring(at + 1), _Attribute(nodeSetting, "default"));

                    ACSettingsPicklistBox box = new ACSettingsPicklistBox();
                    foreach (XmlNode nodeChoice in nodeSetting.SelectNodes("choice")) {
                        box.AddItem(_Attribute(nodeChoice, "caption"), _Attribute(nodeChoice, "value"));
                    }
                    int min, max, step;
                    if (int.TryParse(_Attribute(nodeSetting, "min"), out min) && int.TryParse(_Attribute(nodeSetting, "max"), out max)) {
                        if (!int.TryParse(_Attribute(nodeSetting, "step"), out step) || step <= 0) {
                            step = 1;
                        }
                        for (int value = min; value <= max; value += step) {
                            box.AddItem(value.ToString(CultureInfo.InvariantCulture));
                        }
                    }
                    box.Tag = dataItem;
                    boxes.Add(box);

                    ACLabel label = new ACLabel();
                    label.AutoSize = true;
                    label.Dock = DockStyle.Fill;
                    label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    label.Text = _Attribute(nodeSetting, "caption");

                    table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                    table.Controls.Add(label, 0, table.RowCount);
                    table.Controls.Add(box, 1, table.RowCount);
                    table.RowCount++;
                }
                parent.Controls.Add(section);
            }
            // The items hold the profile's values before they are bound, so that the binding
            // finds nothing to write back and the profile is not marked changed by building.
            items.XmlToData((profileSettings != null) ? profileSettings.OwnerDocument : null);
            foreach (ACSettingsPicklistBox box in boxes) {
                box.Setting = (DataItem)box.Tag;
            }
        }

        private static string _Attribute(XmlNode node, string name) {
            XmlAttribute attribute = node.Attributes[name];
            return (attribute != null) ? attribute.Value : "";
        }
    }
}
