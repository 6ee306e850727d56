using System;
using System.Collections.Generic;

using WELVIVO;

using WelviVik.Logging;


namespace WelviVik.Driver
{
    /// <summary>
    /// This class stores the hardware types that are visible and enabled.
    /// It is used to check out what the content of a dropdown list would be for
    /// the hardware nodes of a profile configuration.
    /// </summary>
    public class SupportedHardwareTypes
    {
      /// <summary>
      /// This checks out whether the @a hardwareType would appear in
      /// the list of hardware types associated with the currently selected
      /// production line type. If no hardware types were configured, all are visible.
      /// </summary>
      /// <param name="hardwareType">the hardware being asked for visibility.</param>
      /// <returns>true if @a hardwareType was configured through - @a visibleHardwareTypes in "SupportedHardwareTypes" constructor.</returns>
      internal bool IsVisible(string hardwareType)
      {
        SvLog log = new SvLog(System.Reflection.MethodInfo.GetCurrentMethod());
        log.svLogScope();

        // With no configured types every value is visible, including null. Otherwise null or empty
        // is never visible.
        bool isVisible = (supportedHardwareTypesLC_.Count == 0);
        if (!isVisible)   // list is not empty
        {
          if (!String.IsNullOrEmpty(hardwareType))
          {
            // Keys are stored lowercased, so the lookup ignores case.
            isVisible = supportedHardwareTypesLC_.ContainsKey(hardwareType.ToLower());
          }
        }

        return isVisible;
      }



      /// <summary>
      /// This checks out whether the @a hardwareType is enabled in
      /// the list of hardware types associated with the currently selected
      /// production line type.
      /// </summary>
      /// <param name="hardwareType">the hardware type being asked for enablement.</param>
      /// <returns>true if the hardware type was configured with its enableness set to true.</returns>
      internal bool IsEnabled(string hardwareType)
      {
        SvLog log = new SvLog(System.Reflection.MethodInfo.GetCurrentMethod());
        log.svLogScope();

        // With no configured types nothing is enabled, even though everything is visible.
        bool isEnabled = false;

        if (!isEnabled)
        {
          if (!String.IsNullOrEmpty(hardwareType))
          {
            SupportedHardwareType status;
            if ( (supportedHardwareTypesLC_.TryGetValue(hardwareType.ToLower(), out status))
               && (status.isEnabled))
              {
              isEnabled = true;
            }
          }
        }

        return isEnabled;
      }


      private Dictionary<string, SupportedHardwareType> supportedHardwareTypesLC_ = new Dictionary<string,SupportedHardwareType>();


      /// <summary>
      /// Constructs a new object of SupportedHardwareTypes.
      /// </summary>
      /// <remarks>
      /// The enabled hardware types are a subset of the visible hardware types,
      /// because enabled items are only marked if they are visible.
      /// </remarks>
      /// <param name="visibleHardwareTypes">Hardware types that will be visible.</param>
      /// <param name="enabledHardwareTypes">Hardware types that will have their enabled-Flag set to true.</param>
      public SupportedHardwareTypes(string[] visibleHardwareTypes, string[] enabledHardwareTypes)
      {
        if (visibleHardwareTypes != null)
        {
          foreach (string t in visibleHardwareTypes)
          {
            SupportedHardwareType supportedHardwareType = new SupportedHardwareType();
            string key = t.ToLower();
            // Two visible types that differ only in case produce the same key, and Add throws
            // ArgumentException.
            supportedHardwareTypesLC_.Add(key, supportedHardwareType);
          }
        }

        if (enabledHardwareTypes != null)
        {
          foreach (string t in enabledHardwareTypes)
          {
            string key = t.ToLower();
            SupportedHardwareType supportedHardwareType;
            // Enabled types missing from the visible list are ignored.
            if (supportedHardwareTypesLC_.TryGetValue(key, out supportedHardwareType))
            {
              supportedHardwareType.isEnabled = true;
            }
          }
        }
      }
    }
}
