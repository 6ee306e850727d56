/*
 * Debug helper that walks an event delegate's invocation list and joins its subscribers' targets
 * into a comma-separated string.
 */
using System;
using System.Text;
using System.Diagnostics;

namespace WelviVik
{
	class EventChecker
	{
		/// <summary>
		/// Calls are kept only in builds that define DEBUG.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ShowSubscribers(Delegate eventDelegate)
		{
			if (eventDelegate == null || eventDelegate.GetInvocationList().Length == 0)
				return;
			int subscriberCount = 0;
			StringBuilder sb = new StringBuilder();
			foreach (Delegate subscriber in eventDelegate.GetInvocationList())
			{
				// Static handlers have no Target and are neither listed nor counted.
				if (subscriber.Target != null)
				{
					sb.Append((sb.Length != 0 ? ", " : "") + subscriber.Target);
					++subscriberCount;
				}
			}
			if (subscriberCount > 0)
			{
				sb.ToString();
			}
		}
	}
}
