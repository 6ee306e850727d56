/*
 * Shows the driver's device line groups in one list and the lines of the selected group in
 * another, and carries out the actions behind the side menu. groups_ and lines_ hold the objects
 * behind the two lists item for item, so a list index is also an index into them. Every change
 * goes through the driver or the profile cache and is followed by _LoadGroups, which rereads the
 * groups and reselects one by name. Selecting a group fills the line list and switches the menu
 * buttons. The menu class only forwards clicks to the page's internal methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CalbeTix;
using ProductionLineGroupingPlugin.AddPrinterWizard;
using ProductionLineGroupingPlugin.Properties;
using WELVIVO.Common;
using WelviVik;
using WelviVik.Controls;
using WelviVik.Driver;
using WelviVik.Helper;
using WelviVik.Localization;
using WelviVik.Logging;

namespace ProductionLineGroupingPlugin
{
    /// <summary>
    /// The grouping tab: the device line groups (printers) of the driver and their lines, with the
    /// actions that add, edit, rename and delete them.
    /// </summary>
    public class ProductionLineGroupingPage : PluginPageBaseV2
    {
        private ListBox listBoxGroups_ = new ListBox();
        private ListBox listBoxLines_ = new ListBox();
        /// <summary>
        /// Holds the lines per group; _OnGroupSelected reads from it, and the add and save paths
        /// write lines back through it.
        /// </summary>
        private ProductionLineProfileCache cache_ = new ProductionLineProfileCache();
        private IList<ProductionLineGroup> groups_ = new List<ProductionLineGroup>();
        private IList<ProductionLine> lines_ = new List<ProductionLine>();
        private ProductionLineGroupingActionMenu menu_;

        public ProductionLineGroupingPage()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            ACLabel labelGroups = new ACLabel();
            labelGroups.AutoSize = true;
            labelGroups.Text = "Device Line Groups";

            ACLabel labelLines = new ACLabel();
            labelLines.Text = "Device Lines";

            // Fill docking lets each list take the whole table cell under its caption.
            listBoxGroups_.Dock = listBoxLines_.Dock = DockStyle.Fill;
            listBoxLines_.HorizontalScrollbar = true;
            // Wired before the menu exists; this works because no group is listed until the page
            // is first shown.
            listBoxGroups_.SelectedIndexChanged += _OnGroupSelected;

            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            table.RowCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65F));
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            table.Controls.Add(labelGroups, 0, 0);
            table.Controls.Add(labelLines, 1, 0);
            table.Controls.Add(listBoxGroups_, 0, 1);
            table.Controls.Add(listBoxLines_, 1, 1);
            Controls.Add(table);

            // Created last; its buttons call back into this page.
            menu_ = new ProductionLineGroupingActionMenu(this);
        }

        public override void ShowPageCallback()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            // Passes the current group's name so that a refresh keeps the same group selected
            // while it still exists.
            _LoadGroups(SelectedGroup == null ? null : SelectedGroup.GroupName);
        }

        public override Control GetPluginMenuCallback()
        {
            return menu_;
        }

        internal ProductionLineGroup SelectedGroup
        {
            // Indexes groups_ with the list's index, which holds because _LoadGroups fills both in
            // the same loop.
            get { return listBoxGroups_.SelectedIndex < 0 ? null : groups_[listBoxGroups_.SelectedIndex]; }
        }

        internal ProductionLine SelectedLine
        {
            get { return listBoxLines_.SelectedIndex < 0 ? null : lines_[listBoxLines_.SelectedIndex]; }
        }

        /// <summary>
        /// Reads the groups from the driver and selects the first of the named ones that is listed,
        /// else the first group.
        /// </summary>
        private void _LoadGroups(params string[] groupsToSelect)
        {
            groups_ = PrinterDriver.QueryAllGroups();
            listBoxGroups_.BeginUpdate();
            listBoxGroups_.Items.Clear();
            // The default is the first group, or -1 when there is none. selectedRank starts past
            // the last name, so any listed name beats it.
            int selected = groups_.Count > 0 ? 0 : -1;
            int selectedRank = groupsToSelect.Length;
            for (int i = 0; i < groups_.Count; ++i)
            {
                // Each entry shows the group name followed by its line type's display name in
                // parentheses.
                listBoxGroups_.Items.Add(groups_[i].GroupName + "  (" + groups_[i].ProductionLineTypeDisplayName + ")");
                // A name's rank is its position among the arguments, so an earlier name wins. For
                // _LoadGroups("A", "B") with both listed, A is selected even if B comes first in
                // the list.
                int rank = Array.IndexOf(groupsToSelect, groups_[i].GroupName);
                if (rank >= 0 && rank < selectedRank)
                {
                    selected = i;
                    selectedRank = rank;
                }
            }
            listBoxGroups_.EndUpdate();
            listBoxGroups_.SelectedIndex = selected;
            // With no group to select, the handler is called directly so the line list is emptied
            // and the buttons are set for the empty state.
            if (selected < 0)
            {
                _OnGroupSelected(listBoxGroups_, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Lists the lines of the selected group, each with its devices' ports and addresses.
        /// </summary>
        private void _OnGroupSelected(object sender, EventArgs e)
        {
            ProductionLineGroup group = SelectedGroup;
            // Starts from an empty list, so having no selected group leaves no lines.
            lines_ = new List<ProductionLine>();
            if (group != null)
            {
                // The group is selected in the cache before its lines are read from it.
                cache_.SelectGroup(group.GroupName);
                lines_ = cache_.GetProductionLinesFromGroup(group.GroupName);
            }
            listBoxLines_.BeginUpdate();
            listBoxLines_.Items.Clear();
            foreach (ProductionLine line in lines_)
            {
                StringBuilder text = new StringBuilder(line.DisplayName + ":");
                foreach (Device device in line.Devices)
                {
                    // Only active devices are listed, each as its hardware type name followed by
                    // its translated port and number.
                    if (device.IsActive)
                    {
                        text.Append("  " + device.HardwareTypeDisplayName + " " + PortHelper.FormattedTranslatedPortNameAndNumber(device) + ";");
                    }
                }
                listBoxLines_.Items.Add(text.ToString());
            }
            listBoxLines_.EndUpdate();
            // The first line is preselected, and the menu enables the line actions only when the
            // group has lines.
            listBoxLines_.SelectedIndex = lines_.Count > 0 ? 0 : -1;
            menu_.UpdateButtons(group != null, lines_.Count > 0);
        }

        /// <summary>
        /// New printer: one device in a new group (AddPrinterWizardDialog).
        /// </summary>
        internal void AddPrinter()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            using (AddPrinterWizardDialog dialog = new AddPrinterWizardDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    // A cancelled wizard is reported to the user with an information box.
                    _ShowInfo(CommonTranslationTexts.Instance.MsgAddGroupCanceled.Text);
                    return;
                }
                // The line is built from the group just returned, so the two calls must run in
                // this order.
                ProductionLineGroup group = dialog.GetDesiredGroup();
                _AddGroup(group, dialog.GetDesiredProductionLine(group));
            }
        }

        /// <summary>
        /// New device line: a line of several devices in a new group (AddDeviceLineWizardDialog).
        /// </summary>
        internal void AddDeviceLine()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            using (AddDeviceLineWizardDialog dialog = new AddDeviceLineWizardDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    _ShowInfo(CommonTranslationTexts.Instance.MsgAddGroupCanceled.Text);
                    return;
                }
                // AddGroupData turns the wizard's settings into the group and line to add.
                AddGroupData data = new AddGroupData(dialog.ProductionLineSettings);
                _AddGroup(data.group_, data.productionLine_);
            }
        }

        /// <summary>
        /// add_group carries no ports, so the line is set to the new group afterwards. Then the
        /// drivers of the line's devices are installed.
        /// </summary>
        private void _AddGroup(ProductionLineGroup group, ProductionLine line)
        {
            // A null result stops here, so no lines are stored and no drivers are installed.
            if (PrinterDriver.AddGroup(cache_, group, line) == null)
            {
                return;
            }
            // Stores the new line as the group's only line, then reloads with the new group
            // selected.
            cache_.SetProductionLinesToGroup(group.GroupName, group.RemoteGroupName, group.IsGroupNameSealed, new List<ProductionLine> { line });
            _LoadGroups(group.GroupName);

            List<string> infIdentifiers = new List<string>();
            // Collects each hardware type of an active device once. For example, two active
            // devices of one type plus one of another type give two identifiers.
            foreach (Device device in line.Devices)
            {
                if (device.IsActive && !infIdentifiers.Contains(device.HardwareType))
                {
                    infIdentifiers.Add(device.HardwareType);
                }
            }
            using (DriverInstallationDialog dialog = new DriverInstallationDialog(infIdentifiers))
            {
                dialog.ShowDialog(this);
                DriverInstResult result = dialog.GetInstallationResult();
                // Any exit code other than NO_ERROR is shown with its translated description and
                // the driver identifier the result names. The group stays added either way.
                if (result.exitCode != DriverInstallationDialog.NO_ERROR)
                {
                    _ShowInfo(string.Format(Localizer.Instance.GetTranslation("The device drivers could not be installed ({0}: {1}, driver {2})."),
                        result.exitCode, Localizer.Instance.GetTranslation(ge_driver_inst.GetDescription(result.exitCode)), result.infIdentifier));
                }
            }
        }

        /// <summary>
        /// Edit line: ports, addresses and number of dynamic devices (ProductionLineSetupDialog).
        /// </summary>
        internal void EditLine()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            // The edit button is enabled only when the group has lines, and _OnGroupSelected then
            // selects the first of them.
            using (ProductionLineSetupDialog dialog = new ProductionLineSetupDialog(SelectedLine))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _SaveLines();
                }
                else
                {
                    // The dialog edits the line's devices in place; a cancel reads them anew.
                    _LoadGroups(SelectedGroup.GroupName);
                }
            }
        }

        /// <summary>
        /// Rename line: the name must not be used by any other line (UniqueProductionLineNameDialog).
        /// </summary>
        internal void RenameLine()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            using (UniqueProductionLineNameDialog dialog = new UniqueProductionLineNameDialog(SelectedLine.DisplayName))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The new name goes into the entry in lines_, and _SaveLines writes the whole
                    // list back.
                    SelectedLine.DisplayName = dialog.ProductionLineName;
                    _SaveLines();
                }
            }
        }

        private void _SaveLines()
        {
            ProductionLineGroup group = SelectedGroup;
            // Writes every line of the selected group back through the cache. A false result shows
            // MsgAddEditDeleteLineCanceled, and the event and the reload still follow.
            if (!cache_.SetProductionLinesToGroup(group.GroupName, group.RemoteGroupName, group.IsGroupNameSealed, lines_))
            {
                _ShowInfo(CommonTranslationTexts.Instance.MsgAddEditDeleteLineCanceled.Text);
            }
            // GlobalEvents has no trigger of its own for line edits; this one raises the same
            // NotifyGroupOrProductionLineChanged, so ProductionLineProfiles reloads the lines.
            Globals.Events.TriggerGroupRenamed();
            // Reloading reselects the same group and rebuilds its lines from the cache.
            _LoadGroups(group.GroupName);
        }

        internal void RenameGroup()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            string oldName = SelectedGroup.GroupName;
            string newName = _AskGroupName(oldName);
            // A cancel (null), an empty answer or an unchanged name skips the driver call.
            if (!string.IsNullOrEmpty(newName) && newName != oldName)
            {
                PrinterDriver.RenameGroup(oldName, newName);
                // A refused rename leaves the old name listed, which then stays selected.
                _LoadGroups(oldName, newName);
            }
        }

        internal void DeleteGroup()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            // The name is taken before the confirmation so that the reload can look for it
            // afterwards.
            string name = SelectedGroup.GroupName;
            if (MessageBox.Show(this, string.Format(CommonTranslationTexts.Instance.MsgConfirmDeleteGroup.Text, name),
                CommonTranslationTexts.Instance.MsgCaptionConfirmDelete.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                PrinterDriver.DeleteGroup(name);
                // The group stays selected when the delete was cancelled or failed.
                _LoadGroups(name);
            }
        }

        /// <summary>
        /// The new group name, or null when cancelled.
        /// </summary>
        private string _AskGroupName(string name)
        {
            using (InputDialog dialog = new InputDialog(CommonTranslationTexts.Instance.NewGroupName.Text, name))
            {
                // The answer is trimmed, so a name of only spaces comes back empty and RenameGroup
                // ignores it.
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.GetInputString().Trim() : null;
            }
        }

        private void _ShowInfo(string text)
        {
            // Every notice on the page uses the same caption and the information icon.
            MessageBox.Show(this, text, CommonTranslationTexts.Instance.MsgCaptionGroupNotification.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// The action menu of the grouping tab: one button per job of the page.
    /// </summary>
    public class ProductionLineGroupingActionMenu : UserControl
    {
        private ActionMenu actionMenu_ = new ActionMenu();
        private ActionMenuButton buttonEditLine_;
        private ActionMenuButton buttonRenameLine_;
        private ActionMenuButton buttonRenameGroup_;
        private ActionMenuButton buttonDeleteGroup_;

        /// <summary>
        /// Builds a captioned vertical tool strip. The two New buttons always stay enabled, while
        /// the four buttons kept in fields are switched by UpdateButtons.
        /// </summary>
        public ProductionLineGroupingActionMenu(ProductionLineGroupingPage page)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            ActionMenuCaption caption = new ActionMenuCaption();
            caption.BackColor = SystemColors.ActiveCaption;
            caption.ForeColor = SystemColors.ActiveCaptionText;
            caption.Spring = true;
            caption.TextAlign = ContentAlignment.MiddleLeft;
            caption.Text = "Device Line Grouping";
            actionMenu_.Items.Add(caption);
            // Each click delegate only calls the matching method of the page.
            _AddButton("New Printer", Resources.New, delegate { page.AddPrinter(); });
            _AddButton("New Device Line", Resources.New, delegate { page.AddDeviceLine(); });
            buttonEditLine_ = _AddButton("Edit Device Line", Resources.Edit_16, delegate { page.EditLine(); });
            buttonRenameLine_ = _AddButton("Rename Device Line", Resources.rename, delegate { page.RenameLine(); });
            buttonRenameGroup_ = _AddButton("Rename Group", Resources.rename, delegate { page.RenameGroup(); });
            buttonDeleteGroup_ = _AddButton("Delete Group", Resources.Delete_16, delegate { page.DeleteGroup(); });

            actionMenu_.Dock = DockStyle.Fill;
            actionMenu_.GripStyle = ToolStripGripStyle.Hidden;
            // Buttons stack vertically, and any that do not fit move to the overflow.
            actionMenu_.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            actionMenu_.RenderMode = ToolStripRenderMode.System;
            RaisedPanel raisedPanelMenu = new RaisedPanel();
            raisedPanelMenu.Dock = DockStyle.Fill;
            raisedPanelMenu.Padding = new Padding(1);
            raisedPanelMenu.Controls.Add(actionMenu_);
            Controls.Add(raisedPanelMenu);
            Size = new Size(165, 237);
        }

        /// <summary>
        /// Adds the button to the end of the strip, so buttons appear in the order of the calls in
        /// the constructor.
        /// </summary>
        private ActionMenuButton _AddButton(string text, Image image, EventHandler onClick)
        {
            ActionMenuButton button = new ActionMenuButton();
            button.Image = image;
            button.ImageAlign = ContentAlignment.MiddleLeft;
            button.TextImageRelation = TextImageRelation.ImageBeforeText;
            button.Text = text;
            button.Click += onClick;
            actionMenu_.Items.Add(button);
            return button;
        }

        public void UpdateButtons(bool isGroupSelected, bool isLineSelected)
        {
            // Line actions need a selected line, and group actions need a selected group.
            buttonEditLine_.SetEnabled(isLineSelected);
            buttonRenameLine_.SetEnabled(isLineSelected);
            buttonRenameGroup_.SetEnabled(isGroupSelected);
            buttonDeleteGroup_.SetEnabled(isGroupSelected);
        }
    }
}
