using System;
using System.Collections.Generic;

namespace CalbeTix
{
    /// <summary>
    /// Holds the supported hardware types
    /// </summary>
    public class SupportedHardwareTypes
    {
        // All hardware type names are stored in lower case.
        private Dictionary<string, SupportedHardwareType> supportedHardwareTypesLC_ = new Dictionary<string, SupportedHardwareType>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="visibleHardwareTypes">the hardware types supported by this repository. These hardware types 
        ///                                    appear in the GUI but only if they are not disabled in the configurationmanager.</param>
        /// <param name="enabledHardwareTypes">the hardware types in visibleHardwareTypes to be enabled by the GUI.</param>
        public SupportedHardwareTypes(string[] visibleHardwareTypes, string[] enabledHardwareTypes)
        {
            // A null list leaves the dictionary empty, which IsVisible treats as every hardware
            // type being visible.
            if (visibleHardwareTypes != null)
            {
                // Dictionary.Add throws ArgumentException when two names differ only in letter
                // case, or repeat exactly.
                foreach (string visibleName in visibleHardwareTypes)
                {
                    SupportedHardwareType supportedHardware = new SupportedHardwareType();

                    // lower case name used as key
                    var consistentVisibleName = visibleName.ToLower();

                    // add a SupportedHardwareType to the dictionary, not enabled yet
                    supportedHardwareTypesLC_.Add(consistentVisibleName, supportedHardware);
                }
            }

            // add the isEnabled flag if the name is in the list
            if (enabledHardwareTypes != null)
            {
                // Only names already in the visible list get enabled; unknown enabled names are
                // ignored without error.
                foreach (string enabledName in enabledHardwareTypes)
                {
                    var consistentEnabledName = enabledName.ToLower();

                    // try to get the SupportedHardwareType per Hardwaretype
                    SupportedHardwareType supportedHw;
                    // Lookup uses the lowered name, so "USB" in the enabled list switches on "usb"
                    // from the visible list.
                    if (supportedHardwareTypesLC_.TryGetValue(consistentEnabledName, out supportedHw))
                    {
                        supportedHw.isEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether the given hardware
        /// type is supported by the model.
        /// </summary>
        /// <returns>true if hardwaretype is contained in the dictionary or if the dictionary is empty</returns>
        internal bool IsVisible(string hardwareType)
        {
            // an empty dictionary makes every hardware type visible
            bool res = ( supportedHardwareTypesLC_.Count == 0 );

            // A null or empty type is not visible unless the dictionary is empty.
            if (!res && !String.IsNullOrEmpty(hardwareType))
            {
                res = supportedHardwareTypesLC_.ContainsKey(hardwareType.ToLower());
            }

            return res;
        }

        /// <summary>
        /// Returns a boolean value indicating whether the given hardware
        /// type is enabled.
        /// </summary>
        internal bool IsEnabled(string hardwareType)
        {
            bool res = false;
            // An unknown, null or empty hardware type counts as not enabled, even when the
            // dictionary is empty and IsVisible returns true.
            SupportedHardwareType currentSupportedType; // All variables related to host handling are handled in lower case
            if (!res && 
                !String.IsNullOrEmpty(hardwareType) &&
                supportedHardwareTypesLC_.TryGetValue(hardwareType.ToLower(), out currentSupportedType))
            {
                res = currentSupportedType.isEnabled;
            }
            return res;
        }
    }
}
