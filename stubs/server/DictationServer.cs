// Stand-in for the dictation server: answers the typist client's pages DrabeTiaGetData.asp,
// DrabeTiaGetJob.asp, DrabeTiaUpdateData.asp and DrabeTiaPutJobUpdate.asp (GET, numbered
// parameters parm1... in the query string), stores files PUT to FileUpload/{name}, and answers
// the mobile web service's SOAP operations SplitDrabeTiaJob, TestAvailability and the import's
// upload and job creation at mobilewebservice/wsiMobile.asmx. Each reply carries how the request ended in the header
// X-WS-ResultCode (a ServiceResultCode name), the server's error number in X-WS-ErrorCode and
// the value in the body: a recordset as ADO XML, a text, or a job's files back to back, each
// located by the headers ws{EXT}FileStartLocation and ws{EXT}FileLength. The result codes:
//   Success          done; the value, if any, is in the body (a job download: no files waiting)
//   Failed           not done for the data or the job's state; the error number says why
//   Error            the credentials or the request itself are refused; nothing is done
//   SpecializedError a value comes back that the caller reads with the code or the headers:
//                    a pre-type check verdict with the job row, "no changes" (212) with an empty
//                    changes-only list, the files of a job download
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Drabetia.Dictation.Core.Services;
using Drabetia.Dictation.Data.Requests;

namespace DrabeTia.Server
{
    public partial class DictationServer : IDisposable
    {
        public const string ResultCodeHeaderName = "X-WS-ResultCode";
        public const string ErrorCodeHeaderName = "X-WS-ErrorCode";

        // Error numbers of the dictation server the client knows (its ServerErrors).
        internal const int NoError = 0, JobNotWaitingForTypingOrInPersonalQueue = 5, JobNotInYourPersonalQueue = 6,
            NotInTypistGroupForJob = 7, JobsVoiceNotFound = 21, InvalidRequestReason = 3, InvalidJobNumber = 103,
            UploadFileNotFound = 207, NoData = 212, InvalidDataType = 213, InvalidUpdateType = 214,
            JobNotInTypistQueue = 215, JobInWrongStatus = 216, InvalidNewTypist = 217, InvalidJobType = 220,
            InvalidDepartment = 221, DuplicatePassword = 233, FailedLogin = 300, FailedCheckPasswordHistory = 301,
            NoTypistLicensesAvailable = 2001;

        /// <summary>A job's status (J_STATUS), as the data contract numbers them.</summary>
        internal const int StatusWaitForTyping = 5, StatusInTypistQueue = 7, StatusBeingTyped = 8,
            StatusWaitPostTypeReview = 9, StatusCompleted = 11;

        /// <summary>The pre-type check's verdict when the job changed since the typist's last list.</summary>
        internal const int LocalJobDataStale = 1;

        private readonly HttpListener listener = new HttpListener();
        private readonly DictationData data;
        private readonly string facility;
        private readonly string blackberryLicense;
        private Thread thread;

        /// <summary>When each typist last got the job list or a lookup table, for changes-only lists.</summary>
        private readonly Dictionary<string, DateTime> lastSent = new Dictionary<string, DateTime>();

        /// <summary>Security codes each typist used before, for the password history check.</summary>
        private readonly Dictionary<int, List<string>> passwordHistory = new Dictionary<int, List<string>>();

        public DictationServer(string dataFolder, int port, string facility = "Demo", string blackberryLicense = "")
        {
            data = new DictationData(dataFolder);
            this.facility = facility;
            this.blackberryLicense = blackberryLicense;
            Port = port;
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        public int Port { get; private set; }

        /// <summary>Where each request is logged, if anywhere.</summary>
        public TextWriter Log { get; set; }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = "DrabeTiaServer" };
            thread.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception exception)
                {
                    Log?.WriteLine(exception);
                    try
                    {
                        context.Response.StatusCode = 500;
                        context.Response.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            var page = path.Substring(path.LastIndexOf('/') + 1);
            Log?.WriteLine("{0} {1}", context.Request.HttpMethod, context.Request.Url.PathAndQuery);
            if (context.Request.HttpMethod == "PUT" && path.IndexOf("/FileUpload/", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                StoreUpload(context, Uri.UnescapeDataString(page));
                return;
            }
            if (page.Equals("wsiMobile.asmx", StringComparison.OrdinalIgnoreCase))
            {
                AnswerSoap(context);
                return;
            }
            var query = context.Request.QueryString;
            switch (page.ToLowerInvariant())
            {
                case "drabetiagetdata.asp":
                    GetData(context, query);
                    break;
                case "drabetiaupdatedata.asp":
                    UpdateData(context, query);
                    break;
                case "drabetiagetjob.asp":
                    GetJob(context, query);
                    break;
                case "drabetiaputjobupdate.asp":
                    PutJobUpdate(context, query);
                    break;
                default:
                    GetSetupFile(context, path);
                    break;
            }
        }

        /// <summary>The typist whose id and security code the request carries, or null.</summary>
        private Dictionary<string, object> LogOn(int userId, string password)
        {
            var typist = data.Typist(userId);
            return typist != null && DictationData.Text(typist, "T_SECCODE") == password ? typist : null;
        }

        private static void Reply(HttpListenerContext context, ServiceResultCode resultCode, int errorCode, string contentType = null, byte[] body = null)
        {
            var response = context.Response;
            response.StatusCode = 200;
            response.Headers[ResultCodeHeaderName] = resultCode.ToString();
            response.Headers[ErrorCodeHeaderName] = errorCode.ToString();
            body = body ?? new byte[0];
            if (contentType != null)
            {
                response.ContentType = contentType;
            }
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        private static void ReplyRecordset(HttpListenerContext context, ServiceResultCode resultCode, int errorCode, Type dto, IEnumerable<IDictionary<string, object>> rows)
        {
            Reply(context, resultCode, errorCode, "text/xml; charset=utf-8", new UTF8Encoding(false).GetBytes(RecordsetWriter.Write(dto, rows)));
        }

        private static void ReplyText(HttpListenerContext context, ServiceResultCode resultCode, int errorCode, string text)
        {
            Reply(context, resultCode, errorCode, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(text ?? string.Empty));
        }

        private void StoreUpload(HttpListenerContext context, string name)
        {
            using (var file = File.Create(Path.Combine(data.UploadFolder, Path.GetFileName(name))))
            {
                context.Request.InputStream.CopyTo(file);
            }
            context.Response.StatusCode = 201;
            context.Response.Close();
        }
    }
}
