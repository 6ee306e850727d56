/*
 * Holds one production-line group's settings: names, remote address, profile and its edit state,
 * line type, device list and lines. Only the GroupName and RemoteIp setters raise
 * NotifyDisplayDataChanged, and only when the value really changes; the other setters assign
 * quietly. CopyFrom takes over another group's settings without raising events. The two suggestion
 * methods build a default name of the form "<hardware> Line N", where N is the smallest number not
 * already used by any line name that PrinterDriver reports.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace WelviVik.Driver
{
    public class ProductionLineGroup
    {
        private string groupName_;
        private string remoteGroupName_;
        private string remoteIp_;
        private bool isGroupNameSealed_;  //can group name be changed?
        private string profile_;
        private ProfileState state_;

        private string productionLineType_ = "";
        private string productionLineTypeDisplayName_ = "";
        private IList<Device> deviceTypes_ = new List<Device>();
        private IList<ProductionLine> productionLines_ = new List<ProductionLine>();
        private bool isDefault_;
        private bool isInitialized_;

        private bool showLaminatorSettings_ = false;

        public delegate void DisplayDataChangedCallback(What what,
            string text
            );
        /// <summary>
        /// Starts with an empty handler, so the setters can invoke the event without a null check
        /// even when nothing has subscribed.
        /// </summary>
        public event DisplayDataChangedCallback NotifyDisplayDataChanged = delegate { };

        public string GroupName
        {
            get { return groupName_; }
            set
            {
                // Assigning the same name again raises no event, so subscribers see only real
                // changes.
                if (groupName_ != value)
                {
                    groupName_ = value;
                    NotifyDisplayDataChanged(What.GroupNameChanged, groupName_);
                }
            }
        }
        public string RemoteGroupName
        {
            get { return remoteGroupName_; }
            set
            {
                if (remoteGroupName_ != value)
                {
                    remoteGroupName_ = value;
                }
            }
        }
        public string RemoteIp
        {
            get { return remoteIp_; }
            set
            {
                if (remoteIp_ != value)
                {
                    remoteIp_ = value;
                    NotifyDisplayDataChanged(What.RemoteIpChanged, remoteIp_);
                }
            }
        }
        public bool IsGroupNameSealed
        {
            get { return isGroupNameSealed_; }
            set
            {
                if (isGroupNameSealed_ != value)
                {
                    isGroupNameSealed_ = value;
                }
            }
        }
        public string Profile
        {
            get { return profile_; }
            set
            {
                if (profile_ != value)
                {
                    profile_ = value;
                }
            }
        }
        public ProfileState State
        {
            get { return state_; }
            set
            {
                if (state_ != value)
                {
                    state_ = value;
                }
            }
        }
        public string ProductionLineType
        {
            get { return productionLineType_; }
            set { productionLineType_ = value; }
        }
        public string ProductionLineTypeDisplayName
        {
            get { return productionLineTypeDisplayName_; }
            set { productionLineTypeDisplayName_ = value; }
        }
        public IList<Device> DeviceTypes
        {
            get { return deviceTypes_; }
            set { deviceTypes_ = value; }
        }
        public IList<ProductionLine> ProductionLines
        {
            get { return productionLines_; }
            set { productionLines_ = value; }
        }
        public bool IsDefault
        {
            get { return isDefault_; }
            set { isDefault_ = value; }
        }
        public bool IsInitialized
        {
            get { return isInitialized_; }
            set { isInitialized_ = value; }
        }
        public bool ShowLaminatorSettings
        {
            get { return showLaminatorSettings_; }
            set { showLaminatorSettings_ = value; }
        }

        public enum ProfileState
        {
            OK = 0,
            Dirty = 1,
            Unknown = 2,
            // The names the profiles page uses: no unsaved edits, unsaved edits, and the state
            // in between, which counts as not edited.
            NotCustomized = OK,
            AllCustomized = Dirty,
            SomeCustomized = Unknown
        }
        /// <summary>
        /// Tells subscribers which property changed; the text argument carries the new value of
        /// that property.
        /// </summary>
        public enum What
        {
            GroupNameChanged = 0,
            RemoteIpChanged = 1
        }

        /// <summary>
        /// Writes the fields directly, so no change events fire. RemoteIp and this object's
        /// subscribers are left as they were. Returns this so the call can be chained.
        /// </summary>
        public ProductionLineGroup CopyFrom(ProductionLineGroup src)
        {
            groupName_ = src.groupName_;
            remoteGroupName_ = src.remoteGroupName_;
            isGroupNameSealed_ = src.isGroupNameSealed_;
            profile_ = src.profile_;
            state_ = src.state_;
            productionLineType_ = src.productionLineType_;
            productionLineTypeDisplayName_ = src.productionLineTypeDisplayName_;
            // The list references are assigned, not duplicated, so both groups then share the same
            // device and line lists, and a change made through one is seen by the other.
            deviceTypes_ = src.deviceTypes_;
            productionLines_ = src.productionLines_;
            isDefault_ = src.isDefault_;
            isInitialized_ = src.isInitialized_;
            showLaminatorSettings_ = src.showLaminatorSettings_;

            return this;
        }
        public string GetSuggestedNewProductionLineDisplayName(string hardwareTypes)
        {
            var suggestedLineName = "";

            var prefix = "";
            // A null or empty hardware string leaves the prefix as just "Line ".
            if (!string.IsNullOrEmpty(hardwareTypes))
                prefix = hardwareTypes + " ";
            prefix += "Line ";

            //there are n+1 suggestions, where n is the number of lines in a group
            var usedNames = PrinterDriver.GetAllProductionLineDisplayNames();
            for (int n = 0; n < usedNames.Length + 1; n++)
            {
                suggestedLineName = prefix + (n + 1);
                if (Array.IndexOf(usedNames, suggestedLineName) == -1)
                    break;
            }

            return suggestedLineName;
        }
        /// <summary>
        /// Joins the hardware display names of the devices with " + " and passes the result to the
        /// overload above. An empty device list gives an empty string, so the name falls back to
        /// "Line N".
        /// </summary>
        public string GetSuggestedNewProductionLineDisplayName()
        {
            var sb = new StringBuilder();
            for (int n = 0; n < deviceTypes_.Count; )
            {
                var dev = deviceTypes_[n];
                if (n > 0) sb.Append(" + ");
                sb.Append(dev.HardwareTypeDisplayName);
                // A nonzero BeginGroupOf jumps over the devices that follow it in its group. For
                // example, with the values 2, 0, 5 the loop visits index 0 and then index 2, so
                // only those two names appear.
                n += dev.BeginGroupOf == 0 ? 1 : dev.BeginGroupOf;
            }
            return GetSuggestedNewProductionLineDisplayName(sb.ToString());
        }
    }
}
