using System.Reflection;

namespace WelviVik.Logging
{
    /// <summary>
    /// Captures class and method names once, so every entry from this instance carries the same
    /// "[Class::Method]" tag.
    /// </summary>
    public class SvLog
    {
        private string m_className;
        private string m_methodName;

        public SvLog(MethodBase methodBase)
        {
            m_className = StripNamespace(methodBase.DeclaringType.ToString());
            m_methodName = methodBase.Name;
        }

        static string StripNamespace(string s)
        {
            // Keeps the part after the last dot, e.g. "WelviVik.Helper.PortHelper" gives
            // "PortHelper", and "NS.Outer+Inner" gives "Outer+Inner". A name with no dot, or with
            // one only at position 0, is returned whole.
            int i = s.LastIndexOf('.');
            if (i > 0) return s.Substring(i + 1);

            return s;
        }
        /// <summary>
        /// Logs the scope entry. The result lets callers write using (log.svLogScope()); its
        /// Dispose does nothing.
        /// </summary>
        public virtual System.IDisposable svLogScope()
        {
            LogAccess.Instance.svLogScope(getFileInfoEntry());
            return ScopeEnd.Instance;
        }

        private sealed class ScopeEnd : System.IDisposable
        {
            internal static readonly ScopeEnd Instance = new ScopeEnd();
            public void Dispose() { }
        }
        public virtual void svLogTrace(string logMessage)
        {
            LogAccess.Instance.svLogTrace(getFileInfo(), logMessage);
        }
        public virtual void svLogInfo(string logMessage)
        {
            LogAccess.Instance.svLogInfo(getFileInfo(), logMessage);
        }
        public virtual void svLogWarning(string logMessage)
        {
            LogAccess.Instance.svLogWarning(getFileInfo(), logMessage);
        }
        public virtual void svLogError(string logMessage)
        {
            LogAccess.Instance.svLogError(getFileInfo(), logMessage);
        }
        public virtual void svLogFatal(string logMessage)
        {
            LogAccess.Instance.svLogFatal(getFileInfo(), logMessage);
        }

        string getFileInfoEntry()
        {
            // The "#F " prefix marks a scope entry apart from ordinary messages.
            return "#F [" + m_className + "::" + m_methodName + "]";
        }
        string getFileInfo()
        {
            return "[" + m_className + "::" + m_methodName + "]";
        }       
    }
}
