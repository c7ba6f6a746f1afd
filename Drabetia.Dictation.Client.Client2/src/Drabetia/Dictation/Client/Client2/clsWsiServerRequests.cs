using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Drabetia.Client.Services.DataProvider;
using Drabetia.Client.Services.DataProvider.Enums;
using Drabetia.Dictation.Data.Services.ADODB;

namespace Drabetia.Dictation.Client.Client2
{
	/// <summary>
	/// The queue of the typist's updates to the server (typing complete, uploads, rejects, the
	/// typist log...). Each call queues its request and returns at once; a worker sends the
	/// requests in order while the typist is online and raises the matching Complete event with
	/// the server's code. A request the server could not be reached for stays queued, and the
	/// queue is kept in ServerRequests.xml in the typist's folder, so work done offline is sent
	/// when the typist is next online.
	/// </summary>
	public class clsWsiServerRequests
	{
		public delegate void JobRejectCompleteHandler(int JobNumber, int returncode);
		public delegate void JobOnHoldCompleteHandler(int JobNumber, int returncode);
		public delegate void UpdateTypistGroupCompleteHandler(int returncode);
		public delegate void CompleteDownloadFileHandler(string SourceFileName, string DestFileName, int Reference, int returncode);
		public delegate void CompleteUploadFileHandler(string FileName, int Reference, int returncode);
		public delegate void CompleteTypingCompleteHandler(int JobNumber, int returncode);
		public delegate void UpdateTypistLogCompleteHandler(int returncode);

		public event JobRejectCompleteHandler JobRejectComplete;
		public event JobOnHoldCompleteHandler JobOnHoldComplete;
		public event UpdateTypistGroupCompleteHandler UpdateTypistGroupComplete;
		public event CompleteDownloadFileHandler CompleteDownloadFile;
		public event CompleteUploadFileHandler CompleteUploadFile;
		public event CompleteTypingCompleteHandler CompleteTypingComplete;
		public event UpdateTypistLogCompleteHandler UpdateTypistLogComplete;

		private const string QueueFileName = "ServerRequests.xml";

		/// <summary>
		/// The code of a request that got no answer: the server could not be reached.
		/// </summary>
		private const int NoReply = 502;

		private readonly IDataProviderClient client;
		private readonly List<ServerRequest> requests = new List<ServerRequest>();
		private readonly AutoResetEvent requestQueued = new AutoResetEvent(false);
		private Thread worker;

		public clsWsiServerRequests(IDataProviderClient client)
		{
			this.client = client;
		}

		public IUserSettings UserSettings { get; set; }

		/// <summary>
		/// Why the last request failed; empty when none has.
		/// </summary>
		public string LastErrorDescription { get; private set; } = string.Empty;

		/// <summary>
		/// Requests not yet answered, the one being sent included.
		/// </summary>
		public int Count
		{
			get { lock (requests) { return requests.Count; } }
		}

		public int CountDownloadRequests
		{
			get { lock (requests) { return requests.Count(request => request.Type == RequestType.DownloadFile); } }
		}

		#region Requests
		public bool JobReject(int jobNumber)
		{
			return Queue(RequestType.RejectJob, jobNumber);
		}

		public bool JobOnHold(int jobNumber, bool onHold)
		{
			return Queue(RequestType.JobOnHold, jobNumber, 0, onHold);
		}

		public bool UpdateTypistGroup(int typistId, int groupId, bool addToGroup)
		{
			return Queue(RequestType.UpdateTypistGroup, 0, 0, typistId, groupId, addToGroup);
		}

		/// <summary>
		/// Uploads a file; a name without a folder is taken from the typist's folder.
		/// </summary>
		public bool UploadFile(string fileName, int reference)
		{
			return Queue(RequestType.UploadFile, 0, reference, fileName);
		}

		/// <summary>
		/// Uploads one of the job's files from the folder the job was downloaded to.
		/// </summary>
		public bool UploadRecordingDirectoryFile(string fileName, int reference)
		{
			return Queue(RequestType.UploadFile, 0, reference, fileName);
		}

		public bool DownloadFile(string sourceFileName, string destFileName, int reference)
		{
			return Queue(RequestType.DownloadFile, 0, reference, sourceFileName, destFileName);
		}

		/// <summary>
		/// Tells the server how typing the job went: status -2 when it starts, -1 when it is saved
		/// for later, else the speech-recognition check status of a completed job.
		/// </summary>
		public bool CompleteTyping(int jobNumber, int typingTime, int jobStatus)
		{
			return CompleteTypingEx(jobNumber, typingTime, jobStatus, 0, string.Empty, 0, 0);
		}

		public bool CompleteTypingEx(int jobNumber, int typingTime, int jobStatus, int position, string url, int templateChars, int documentChars)
		{
			return Queue(RequestType.CompleteTyping, jobNumber, 0, typingTime, jobStatus, position, url, templateChars, documentChars);
		}

		public bool UpdateHidden(int jobNumber, string hidden)
		{
			return Queue(RequestType.UpdateHidden, jobNumber, 0, hidden);
		}

		public bool UpdateJobDetailsByTypist(int jobNumber, int userId, int priority, int department, int jobType, string targetDateMinutes, string notes, string userField1, string userField2, string userField3, string userField4, string userField5)
		{
			return Queue(RequestType.JobDetailsByTypist, jobNumber, 0, priority, department, jobType, targetDateMinutes, notes, userField1, userField2, userField3, userField4, userField5);
		}

		public bool UpdateTypistLog(DateTime eventTime, string eventType, int inactiveSeconds, int breakSeconds, int jobNumber, int typingTime)
		{
			return Queue(RequestType.UpdateTypistLog, jobNumber, 0, eventTime, eventType, inactiveSeconds, breakSeconds, typingTime, DateTime.Now);
		}

		public bool SendEmail(string emailFrom, string emailTo, string subject, string body, int emailToId, bool isTypist)
		{
			return Queue(RequestType.SendEmail, 0, 0, emailFrom, emailTo, subject, body, emailToId, isTypist);
		}

		/// <summary>
		/// Asked straight away: the typist waits for the answer before the job opens.
		/// </summary>
		public Task<IDataProviderResult<SafeRecordset>> GetPreTypeCheckAsync(int jobNumber)
		{
			return client.GetPreTypeCheckAsync(jobNumber);
		}
		#endregion

		#region Queue
		/// <summary>
		/// Puts the typist's logon details on the data provider client again.
		/// </summary>
		public void LoadUserSettings()
		{
			if (UserSettings == null)
			{
				return;
			}
			client.WsUserId = UserSettings.UserId;
			client.WsPassword = UserSettings.SecurityCode;
			if (!string.IsNullOrEmpty(UserSettings.DrabeTiaURL))
			{
				client.ServerUrl = UserSettings.DrabeTiaURL;
			}
			if (!string.IsNullOrEmpty(UserSettings.UploadURL))
			{
				client.URLPut = UserSettings.UploadURL;
			}
			client.InetUserId = UserSettings.InternetUserName;
			client.InetPassword = UserSettings.InternetPassword;
		}

		/// <summary>
		/// Takes up the requests left from the last session and starts sending.
		/// </summary>
		public void Load()
		{
			LoadUserSettings();
			string file = QueueFile();
			if (file != null && File.Exists(file))
			{
				lock (requests)
				{
					requests.AddRange(XDocument.Load(file).Root.Elements("Request").Select(ServerRequest.FromXml));
				}
			}
			StartWorker();
		}

		/// <summary>
		/// Keeps the queue on disk; with waitUntilSent, first waits (up to a minute while online)
		/// for the queued requests to be answered.
		/// </summary>
		public void Save(bool waitUntilSent)
		{
			var until = DateTime.Now.AddMinutes(1);
			while (waitUntilSent && Count > 0 && UserSettings != null && UserSettings.OnLine && DateTime.Now < until)
			{
				Thread.Sleep(50);
			}
			WriteQueue();
		}

		private bool Queue(RequestType type, int jobNumber, int reference = 0, params object[] values)
		{
			var request = new ServerRequest
			{
				Type = type,
				JobNumber = jobNumber,
				Reference = reference,
				Values = values.Select(value => Convert.ToString(value, CultureInfo.InvariantCulture)).ToList()
			};
			lock (requests)
			{
				requests.Add(request);
			}
			WriteQueue();
			StartWorker();
			requestQueued.Set();
			return true;
		}

		private void StartWorker()
		{
			lock (requests)
			{
				if (worker == null)
				{
					worker = new Thread(SendRequests) { IsBackground = true, Name = "Server requests" };
					worker.Start();
				}
			}
		}

		private void SendRequests()
		{
			while (true)
			{
				requestQueued.WaitOne(1000);
				ServerRequest request;
				while (UserSettings != null && UserSettings.OnLine && (request = NextRequest()) != null)
				{
					int returnCode;
					try
					{
						returnCode = Send(request);
					}
					catch (Exception e)
					{
						LastErrorDescription = e.Message;
						returnCode = NoReply;
					}
					if (returnCode == NoReply)
					{
						// Sent again once the server answers.
						DrabeTia.Libraries.Diagnostics.Logger.Warning("Server request " + request.Type + " got no reply: " + LastErrorDescription);
						break;
					}
					lock (requests)
					{
						requests.Remove(request);
					}
					WriteQueue();
					try
					{
						Completed(request, returnCode);
					}
					catch (Exception e)
					{
						DrabeTia.Libraries.Diagnostics.Logger.Error("Error handling the answer to server request " + request.Type, e);
					}
				}
			}
		}

		private ServerRequest NextRequest()
		{
			lock (requests)
			{
				return requests.FirstOrDefault();
			}
		}

		private int Send(ServerRequest request)
		{
			int context = (int)request.Type;
			switch (request.Type)
			{
				case RequestType.RejectJob:
					return client.RejectJob(context, request.JobNumber);
				case RequestType.JobOnHold:
					return client.UpdateJobState(context, request.JobNumber, request.Flag(0) ? JobStateChange.wsStateOnHold : JobStateChange.wsStateOffHold);
				case RequestType.UpdateTypistGroup:
					return client.UpdateTypistGroup(context, request.Number(0), request.Number(1), request.Flag(2));
				case RequestType.UploadFile:
					return client.UploadFile(context, LocalFile(request.Values[0]), 0);
				case RequestType.DownloadFile:
					return client.DownloadFile(context, request.Values[0], request.Values[1]);
				case RequestType.CompleteTyping:
					return client.UpdateJobTypingComplete(context, request.JobNumber, request.Number(0), request.Number(1), request.Number(2), request.Values[3], request.Number(4), request.Number(5));
				case RequestType.UpdateHidden:
					return client.UpdateHidden(context, request.JobNumber, request.Values[0]);
				case RequestType.JobDetailsByTypist:
					return client.UpdateJobDetailsByTypist(request.JobNumber, request.Number(0), request.Number(1), request.Number(2), request.Number(3),
						request.Values[4], request.Values[5], request.Values[6], request.Values[7], request.Values[8], request.Values[9]);
				case RequestType.UpdateTypistLog:
					return client.UpdateTypistLog(context, request.Date(0), request.Values[1].FirstOrDefault(), request.Number(2), request.Number(3), request.JobNumber, request.Number(4), request.Date(5));
				case RequestType.SendEmail:
					return client.SendEmail(context, request.Values[0], request.Values[1], request.Values[2], request.Values[3], request.Number(4), request.Flag(5));
				default:
					throw new NotSupportedException("Server request " + request.Type);
			}
		}

		private void Completed(ServerRequest request, int returnCode)
		{
			if (returnCode != 0)
			{
				LastErrorDescription = "Server request " + request.Type + " for job " + request.JobNumber + " returned " + returnCode;
			}
			switch (request.Type)
			{
				case RequestType.RejectJob:
					JobRejectComplete?.Invoke(request.JobNumber, returnCode);
					break;
				case RequestType.JobOnHold:
					JobOnHoldComplete?.Invoke(request.JobNumber, returnCode);
					break;
				case RequestType.UpdateTypistGroup:
					UpdateTypistGroupComplete?.Invoke(returnCode);
					break;
				case RequestType.UploadFile:
					CompleteUploadFile?.Invoke(request.Values[0], request.Reference, returnCode);
					break;
				case RequestType.DownloadFile:
					CompleteDownloadFile?.Invoke(request.Values[0], request.Values[1], request.Reference, returnCode);
					break;
				case RequestType.CompleteTyping:
					CompleteTypingComplete?.Invoke(request.JobNumber, returnCode);
					break;
				case RequestType.UpdateTypistLog:
					UpdateTypistLogComplete?.Invoke(returnCode);
					break;
			}
		}

		private string LocalFile(string fileName)
		{
			return fileName.Contains('\\') || Path.IsPathRooted(fileName) || UserSettings == null
				? fileName
				: Path.Combine(UserSettings.UserWorkingDirectory, fileName);
		}

		private string QueueFile()
		{
			return UserSettings == null || string.IsNullOrEmpty(UserSettings.UserWorkingDirectory) || UserSettings.UserWorkingDirectory == "\\"
				? null
				: Path.Combine(UserSettings.UserWorkingDirectory, QueueFileName);
		}

		private void WriteQueue()
		{
			string file = QueueFile();
			if (file == null)
			{
				return;
			}
			try
			{
				// Written under the lock too: requests end on several threads, and a second write
				// of the file at once failed (sharing violation), leaving an older queue in it.
				lock (requests)
				{
					new XElement("Requests", requests.Select(request => request.ToXml())).Save(file);
				}
			}
			catch (Exception e)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Warning("Could not keep the server requests in " + file + ": " + e.Message);
			}
		}
		#endregion

		/// <summary>
		/// One queued request: its type, job, caller's reference and the call's other values as
		/// invariant text.
		/// </summary>
		private class ServerRequest
		{
			public RequestType Type;
			public int JobNumber;
			public int Reference;
			public List<string> Values;

			public int Number(int index)
			{
				return int.Parse(Values[index], CultureInfo.InvariantCulture);
			}

			public bool Flag(int index)
			{
				return bool.Parse(Values[index]);
			}

			public DateTime Date(int index)
			{
				return DateTime.Parse(Values[index], CultureInfo.InvariantCulture);
			}

			public XElement ToXml()
			{
				return new XElement("Request",
					new XAttribute("Type", Type),
					new XAttribute("JobNumber", JobNumber),
					new XAttribute("Reference", Reference),
					Values.Select(value => new XElement("Value", value)));
			}

			public static ServerRequest FromXml(XElement element)
			{
				return new ServerRequest
				{
					Type = (RequestType)Enum.Parse(typeof(RequestType), (string)element.Attribute("Type")),
					JobNumber = (int)element.Attribute("JobNumber"),
					Reference = (int)element.Attribute("Reference"),
					Values = element.Elements("Value").Select(value => value.Value).ToList()
				};
			}
		}
	}
}
