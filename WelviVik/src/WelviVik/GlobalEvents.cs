/*
 * Each trigger logs its own method scope, then raises the same parameterless event, so listeners
 * learn that something changed but not what.
 */
using System.Reflection;
using WelviVik.Logging;

namespace WelviVik
{
	/// <summary>
	/// Process-wide events (one instance, Globals.Events). Adding, deleting or renaming a group
	/// raises NotifyGroupOrProductionLineChanged.
	/// </summary>
	public class GlobalEvents
	{
		public delegate void GroupOrProductionLineChangedCallback();

		/// <summary>
		/// Starts with an empty delegate, so the triggers can raise it without a null check even
		/// when no one has subscribed.
		/// </summary>
		public event GroupOrProductionLineChangedCallback NotifyGroupOrProductionLineChanged = delegate { };

		public void TriggerGroupAdded()
		{
			SvLog log = new SvLog(MethodBase.GetCurrentMethod());
			log.svLogScope();
			NotifyGroupOrProductionLineChanged();
		}

		public void TriggerGroupDeleted()
		{
			SvLog log = new SvLog(MethodBase.GetCurrentMethod());
			log.svLogScope();
			NotifyGroupOrProductionLineChanged();
		}

		public void TriggerGroupRenamed()
		{
			SvLog log = new SvLog(MethodBase.GetCurrentMethod());
			log.svLogScope();
			NotifyGroupOrProductionLineChanged();
		}
	}
}
