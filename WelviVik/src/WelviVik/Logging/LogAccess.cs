/*
 * Two process-wide loggers. LogAccess appends semicolon-separated lines to a per-day file named
 * from a base name and the date. It opens a new file when the date changes and swallows file
 * errors, and createLogFile(dir, name) sets where the files go. WorkflowTracker keeps every
 * message in memory, optionally echoing it to the console, so that a run's messages can be
 * compared with an expected list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;

namespace WelviVik.Logging
{
	public class LogAccess
	{
		/// <summary>
		/// Windows-only P/Invoke; the constructor reads the id once, and it is written at the start
		/// of every line.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern uint GetCurrentProcessId();

		public static LogAccess Instance
		{
			get
			{
				// Created lazily on first read; the setter lets another instance, or a subclass,
				// since the methods are virtual, serve all later reads.
				if (instance_ == null)
				{
					instance_ = new LogAccess();
				}
				return instance_;
			}
			set
			{
				instance_ = value;
			}
		}
		private static LogAccess instance_ = null;	// Singleton

		private uint m_processId;				// pID
		private string m_logFileDir = "";		// Путь к лог файлам
		private ulong m_messages;				// Выданные сообщения
		private string m_logFileBaseName;		// База имени файла
		private string m_CurrentLogFilePath;	// Ссылка на текущий файл
		private string m_date;					// Сегодняшняя дата
		private DateTime m_startTime;			// Время старта сеанса (для вывода длительности)

		/// <summary>
		/// These numeric levels are written as the fourth field of each line, e.g. 30 for Info.
		/// </summary>
		private enum Severity
		{
			Trace	= 10,
			Debug	= 20,
			Info	= 30,
			Warn	= 40,
			Error	= 50,
			Fatal	= 60
		}


		public LogAccess()
		{
			m_processId = GetCurrentProcessId();
		}

		public virtual void svLogNoFunc(string functionName, int line)
		{
			// Together with svLogScope, which supplies the opening part, this produces a trace
			// line like "#F [Foo::Bar,42]".
			this.sendLogMessage((UInt16)Severity.Trace, functionName + "," + line + "]");
		}

		public virtual void svLogScope()
		{
			try
			{
				StackTrace st = new StackTrace(true);
				// Frame 1 is the method that called svLogScope. For C:\src\Foo.cs, splitting on
				// slash, backslash and dot ends in "Foo", "cs", so the second-last part, Foo, is
				// used.
				StackFrame sf = st.GetFrame(1);
				// Without file info GetFileName returns null and Split throws; the exception is
				// dropped and nothing is logged.
				String fileName = sf.GetFileName();
				String[] fileNameParts = fileName.Split(new char[] { '/', '\\', '.' });
				this.svLogNoFunc("#F [" + fileNameParts[fileNameParts.Length - 2] + "::" + sf.GetMethod().Name, sf.GetFileLineNumber());
			}
			catch (Exception ex)
			{
				// CAN NOT PRODUCE FILE INFO, JUST DISREGARD, OBTAINING A FILE INFO IS IMPORTANT, BUT NOT CRITICAL.
			}
		}

		public virtual void svLogNoFunc(string functionName)
		{
			this.sendLogMessage((UInt16)Severity.Trace, functionName);
		}

		public virtual void svLogScope(string fileInfo)
		{
			this.svLogNoFunc(fileInfo);
		}

		public virtual void svLogTrace(string fileInfo, string logMessage)
		{
			this.sendLogMessage((UInt16)Severity.Trace, fileInfo + logMessage);
		}


		public virtual void svLogInfo(string fileInfo, string logMessage)
		{
			this.sendLogMessage((UInt16)Severity.Info, fileInfo + logMessage);
		}

		public virtual void svLogWarning(string fileInfo, string logMessage)
		{
			this.sendLogMessage((UInt16)Severity.Warn, fileInfo + logMessage);
		}

		public virtual void svLogError(string fileInfo, string logMessage)
		{
			this.sendLogMessage((UInt16)Severity.Error, fileInfo + logMessage);
		}

		public virtual void svLogFatal(string fileInfo, string logMessage)
		{
			this.sendLogMessage((UInt16)Severity.Fatal, fileInfo + logMessage);
		}


		public virtual void createLogFile()
		{
			this.createLogFile(m_logFileDir, m_logFileBaseName);
		}

		public virtual void createLogFile(string logFileDir, string logFileBaseName)
		{
			m_logFileDir = logFileDir;
			m_logFileBaseName = logFileBaseName;
			DateTime now = DateTime.Now;
			m_startTime = now;
			// The date is stored before sendLogMessage runs below, so that method's date check
			// matches and does not call back into this one.
			m_date = now.ToString("yyyyMMdd");
			m_CurrentLogFilePath = Path.Combine(m_logFileDir, getExtendedFilename(m_logFileBaseName));
			try
			{
				// The column header is written only when the day's file is new; an existing file
				// is appended to.
				if (!File.Exists(m_CurrentLogFilePath))
				{
					StreamWriter sw = File.CreateText(m_CurrentLogFilePath);
					sw.WriteLine("Process ID;Thread ID;Time;Severity;Message");
					sw.Close();
				}
				this.sendLogMessage((UInt16)Severity.Trace, "#I" + Environment.CurrentDirectory + "\\" + "Device Configurator.exe" + " " + now.ToString("yyyy-MM-dd HH:mm:ss"));
			}catch(Exception ex)
			{
				if (ex.GetType() != null)
				{
					// НЕТ ФАЙЛА, В КОТОРЫЙ ПИСАТЬ ЛОГ - НА ЭТОМ И ЗАВЕРШИМ.
				}
			}
		}

		private string getExtendedFilename(string logFileBaseName)
		{
			// Base name "app" gives "app_" followed by the eight-digit date and ".log".
			return logFileBaseName + "_" + m_date + ".log";
		}

		private string LogMessageHeader()
		{
			try
			{
				StackTrace st = new StackTrace(true);
				// Frame 2 skips this method and its direct caller, so it names the method that
				// called the logging method; the result looks like "[Foo::Bar,42] ", or is empty
				// when file info is unavailable.
				StackFrame sf = st.GetFrame(2);
				String fileName = sf.GetFileName();
				String[] fileNameParts = fileName.Split(new char[] { '/', '\\', '.' });
				return "[" + fileNameParts[fileNameParts.Length - 2] + "::" + sf.GetMethod().Name + "," + sf.GetFileLineNumber() + "] ";
			}
			catch (Exception ex)
			{
				// CAN NOT PRODUCE FILE INFO, JUST DISREGARD, OBTAINING A FILE INFO IS IMPORTANT, BUT NOT CRITICAL.
				return "";
			}
		}


		private void sendLogMessage(UInt16 severity, string logMessage)
		{
			m_messages++;	// Количество отправленных сообщений
			int currentThread = Thread.CurrentThread.ManagedThreadId;
			CultureInfo userCurrentCulture = Thread.CurrentThread.CurrentCulture;

			// Formatting runs under en-GB so numbers come out the same whatever the thread culture
			// is; the caller's culture is restored at the end.
			Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-GB");

			DateTime now = DateTime.Now;
			// A line reads pid;thread;time;severity;message, e.g.
			// "1234;7;09:05:03.042;30;Started".
			logMessage = Convert.ToString(this.m_processId) + ";" +
				Convert.ToString(currentThread) + ";" +
				now.Hour.ToString("00") + ":" + now.Minute.ToString("00") + ":" + now.Second.ToString("00") + "." + now.Millisecond.ToString("000") + ";" +
				Convert.ToString(severity) + ";" +
				logMessage;

			// ПРОВЕРЯЕМ что текущая дата совпадает с датой в имени лог-файла...
			String nextDay = DateTime.Now.ToString("yyyyMMdd");
			// A different day starts a new file under the stored directory and base name, so each
			// day's messages go to their own file.
			if (!WELVIVO.StringTools.IsEqualNoCase(nextDay, m_date))
			{
				this.createLogFile(); // Если не совпадает, делаем новый файл.
			}
			try
			{
				// Пишем сообщение 
				using (StreamWriter sw = File.AppendText(m_CurrentLogFilePath))
				{
					sw.WriteLine(logMessage);
					sw.Close();
				}
			}catch(Exception ex)
			{
				if (ex.GetType() != null)
				{
					// НЕТ ФАЙЛА, В КОТОРЫЙ ПИСАТЬ ЛОГ - НА ЭТОМ И ЗАВЕРШИМ.
				}
			}
			Thread.CurrentThread.CurrentCulture = userCurrentCulture;
		}
	}

	public class WorkflowTracker
	{
		private bool enableConsoleOutput_;
		private IList<string> messages_ = new List<string>();
		private static readonly WorkflowTracker instance = new WorkflowTracker();

		public static WorkflowTracker Instance
		{
			get { return instance; }
		}

		public void Clear()
		{
			messages_.Clear();
		}

		public void Log(string message)
		{
			if (enableConsoleOutput_)
			{
				Console.WriteLine(message);
			}

			// Every message is kept until Clear is called, so without it the list grows for the
			// life of the process.
			messages_.Add(message);
		}

		/// <summary>
		/// True only when the counts match and each message equals the reference at the same
		/// position, compared ordinally and case-sensitively.
		/// </summary>
		public bool IsEqual(IList<string> referenceMessages)
		{
			int numberOfMessages = messages_.Count;

			if (referenceMessages.Count != numberOfMessages)
			{
				return false;
			}

			for (int i = 0 ; i < numberOfMessages ; ++i)
			{
				if (referenceMessages[i] != messages_[i])
				{
					return false;
				}
			}

			return true;
		}

		public void Dump()
		{
			foreach (string message in messages_)
			{
				Console.WriteLine(message);
			}
		}

		public void EnableConsoleOutput(bool enable)
		{
			enableConsoleOutput_ = enable;
		}
	}
}
