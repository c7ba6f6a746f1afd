using System;
using System.Diagnostics;
using System.Globalization;
using System.Security;
using System.Text;

namespace Drabetia.Dictation.Core.Services.Logging {
	public static class DictationEventLog {
		private const string applicationEventLog = "Application";
		private const string defaultEventSource = "Drabetia Dictation";

		/// <summary>
		/// The message is always formatted, even with no args, so literal braces must be doubled.
		/// </summary>
		public static void Error(Exception exception, string message, params object[] stringFormatArgs) {
			if (exception == null)
				throw new ArgumentNullException("exception");

			var messageToEventLog = new StringBuilder();

			messageToEventLog.AppendFormat(CultureInfo.CurrentCulture, message, stringFormatArgs)
				.AppendLine().AppendLine();

			messageToEventLog.AppendLine("Exception details:").AppendLine();

			messageToEventLog.AppendFormat("{0}:", exception.GetType().Name).AppendLine();
			messageToEventLog.AppendLine(exception.Message).Append(exception.StackTrace);

			string logMessage = messageToEventLog.ToString();
			string eventSource = null;

			// There is no catch here. The fixed source name applies only when the lookup returns
			// null or empty; an exception from the lookup still propagates.
			try {
				eventSource = ReflectionUtilities.GetProductName();
			}
			finally {
				if (String.IsNullOrEmpty(eventSource)) {
					eventSource = defaultEventSource;
				}
			}

			// Looking a source up (it reads every log, the Security log too) and creating it need
			// rights the process may lack, and in that case the entry is dropped.
			try {
				if (!EventLog.SourceExists(eventSource)) {
					EventLog.CreateEventSource(eventSource, applicationEventLog);
				}
			}
			catch (SecurityException) {
				return;
			}

			EventLog.WriteEntry(eventSource, logMessage, EventLogEntryType.Error);
		}
	}
}
