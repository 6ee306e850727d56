/*
 * Asks the driver, in one batched XML command, whether each printer's port, port number and
 * hardware type may be added as a new device, and turns the answers into a localized warning.
 * IsNewDeviceWithHardwareTypesAllowed builds the command, sends it through SdkHelper and pairs
 * each ipm_result node with the checkable input device at the same position.
 * GetIpmConflictDisplayText then reduces those results to the most restrictive capability.
 * _IsCheckable is the shared filter that keeps command building and result matching aligned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Collections;
using System.Security;

using WelviVik.Driver;

namespace WelviVik.Driver
{
	public class DeviceTools
	{
		public DeviceTools()
		{
		}
	}

	public static class IpmCheck
	{
		/// <summary>
		/// Both messages are passed to the localizer as keys in GetIpmCapabilityDisplayText.
		/// </summary>
		public static readonly string CONFLICT_WARNING_NOT_ALLOWED = "Duplicate configuration on different port detected. Printing will only be possible on one device.";
		public static readonly string CONFLICT_WARNING_WITH_LICENSE = "Duplicate configuration on different port detected. Printing will be possible on multiple devices with separate license.";
		/// <summary>
		/// Evaluates if there are potential ipm capability conflicts of numerous devices.
		/// </summary>
		/// <param name="uniquePrinterNames"> List of devices to evaluate. </param>
		/// <returns> List of ipm capabilities of devices. </returns>
		public static IList<IpmCheckResult_t> IsNewDeviceWithHardwareTypesAllowed(IList<Upn_t> uniquePrinterNames)
		{
			IList<IpmCheckResult_t> ipmcheckresults = new List<IpmCheckResult_t>();
			// An empty string means no device had all three fields set, so no driver call is made
			// and the returned list is empty.
			string cmd = CreateCheckIpmAllowedCommand(uniquePrinterNames);
			if (!String.IsNullOrEmpty(cmd))
			{
				SdkCallResult result = SdkHelper.Instance.CallDriverCommandString(cmd);
				if (result != null && result.DocResult.DocumentElement != null)
				{
					int index = 0;
					// One ipm_result is read per command sent, in the same order as the commands.
					foreach (XmlNode resultNode in result.DocResult.SelectNodes("/results/result/ipm_result"))
					{
						IpmCheckResult_t ipmCheckResult = new IpmCheckResult_t();
						ipmCheckResult.additionalDeviceIpmCapability = GetIpmCapabilityFromString(resultNode.Attributes["is_ipm_allowed"].Value);
						// Results are matched to the input list by position. Devices skipped by the
						// command builder got no command, so they are skipped here as well.
						while (!_IsCheckable(uniquePrinterNames[index]))
						{
							index++;
						}
						// For input [A, B without a port, C], the first result maps to A; for the
						// second, index skips B and takes C.
						ipmCheckResult.uniquePrinterName = uniquePrinterNames[index++];
						ipmcheckresults.Add(ipmCheckResult);
					}
				}
			}
			return ipmcheckresults;
		}

		/// <summary>
		/// A device qualifies only if port, port number and hardware type are all non-null and
		/// non-empty; the builder and the result matching both depend on this same test.
		/// </summary>
		private static bool _IsCheckable(Upn_t up)
		{
			return String.IsNullOrEmpty(up.nativePort) == false &&
				String.IsNullOrEmpty(up.portNumber) == false &&
					String.IsNullOrEmpty(up.hardwareType) == false;
		}

		/// <summary>
		/// Creates a check command string for ipm capabilities of numerous devices.
		/// </summary>
		/// <param name="uniquePrinterNames"> The devices for which ipm capabilities should be checked. </param>
		/// <returns> Command, which to be executed in driver command. Empty string, if the check will not be executed. </returns>
		private static string CreateCheckIpmAllowedCommand(IList<Upn_t> uniquePrinterNames)
		{
			int commandsAdded = 0;
			StringBuilder sb = new StringBuilder();
			sb.Append("<commands>");
			foreach (Upn_t up in uniquePrinterNames)
			{
				if (_IsCheckable(up))
				{
					sb.Append("<command name=\"is_new_device_with_hardware_type_allowed\">");
					sb.Append("<printer ");
					sb.Append("port=\"");
					// Each value is XML-escaped so quotes, ampersands or angle brackets in it
					// cannot break the attribute syntax.
					sb.Append(SecurityElement.Escape(up.nativePort));
					sb.Append("\" ");
					sb.Append("port_number=\"");
					sb.Append(SecurityElement.Escape(up.portNumber));
					sb.Append("\" ");
					sb.Append("hardware_type=\"");
					sb.Append(SecurityElement.Escape(up.hardwareType));
					sb.Append("\" ");
					sb.Append("/>");
					sb.Append("</command>");
					++commandsAdded;
				}
			}
			sb.Append("</commands>");
			// Returning empty instead of a bare <commands></commands> lets the caller skip the
			// driver call.
			if (commandsAdded > 0)
			{
				return sb.ToString();
			}
			return "";
		}

		public static string GetIpmConflictDisplayText(IList<IpmCheckResult_t> ipmCheckResults)
		{
			// Starting from Allowed means an empty list yields the empty Allowed text with no
			// suffix. Only a result that raises the severity records its hardware type, so for
			// [WithLicense on X, WithLicense on Y, NotAllowed on Z] the text is the NotAllowed
			// message plus " (Z)".
			IpmCapability_t worstCapability = IpmCapability_t.Allowed;
			string hardwareTypeResponsibleForCapability = null;
			foreach (IpmCheckResult_t result in ipmCheckResults)
			{
				IpmCapability_t newCapability = GetWorstCapability(worstCapability, result.additionalDeviceIpmCapability);
				if (worstCapability != newCapability)
				{
					hardwareTypeResponsibleForCapability = result.uniquePrinterName.hardwareType;
					worstCapability = newCapability;
				}
			}
			String text = GetIpmCapabilityDisplayText(worstCapability);
			if (!String.IsNullOrEmpty(hardwareTypeResponsibleForCapability))
			{
				text += " (" + hardwareTypeResponsibleForCapability + ")";
			}
			return text;
		}

		public static String GetIpmCapabilityDisplayText(IpmCapability_t ipmCapability)
		{
			String text = "";
			// Allowed has no case, so it yields an empty string.
			switch (ipmCapability)
			{
				case IpmCapability_t.NotAllowed:
					text = WelviVik.Localization.Localizer.Instance.GetTranslation(CONFLICT_WARNING_NOT_ALLOWED);
					break;
				case IpmCapability_t.WithLicense:
					text = WelviVik.Localization.Localizer.Instance.GetTranslation(CONFLICT_WARNING_WITH_LICENSE);
					break;
			}
			return text;
		}

		private static IpmCapability_t GetIpmCapabilityFromString(string isIpmAllowed)
		{
			// Unknown or differently cased values stay NotAllowed, so "TRUE" is read as
			// NotAllowed.
			IpmCapability_t ipmCapability = IpmCapability_t.NotAllowed;
			if (isIpmAllowed == "true")
				ipmCapability = IpmCapability_t.Allowed;
			else if (isIpmAllowed == "false")
				ipmCapability = IpmCapability_t.NotAllowed;
			if (isIpmAllowed == "with_license")
				ipmCapability = IpmCapability_t.WithLicense;
			return ipmCapability;
		}
		private static IpmCapability_t GetWorstCapability(IpmCapability_t capability1, IpmCapability_t capability2)
		{
			IpmCapability_t worstCapability = capability1;
			// Severity order is Allowed < WithLicense < NotAllowed, and the result is never less
			// severe than capability1: (WithLicense, Allowed) stays WithLicense, while
			// (WithLicense, NotAllowed) becomes NotAllowed.
			if (capability2 == IpmCapability_t.WithLicense && worstCapability == IpmCapability_t.Allowed)
				worstCapability = capability2;
			else if (capability2 == IpmCapability_t.NotAllowed && (worstCapability == IpmCapability_t.Allowed || worstCapability == IpmCapability_t.WithLicense))
				worstCapability = capability2;
			return worstCapability;
		}
	}
}
