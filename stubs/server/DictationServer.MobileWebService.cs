// Stand-in dictation server: the mobile web service (SOAP 1.1) at mobilewebservice/wsiMobile.asmx,
// its operations SplitDrabeTiaJob, TestAvailability and the import's Function15 (a chunk of a
// recording), Function19 (a chunk of an attachment) and Function14 (a job of an uploaded
// recording); the others answer with a fault.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;
using Drabetia.Dictation.Data.Entities;

namespace DrabeTia.Server
{
    public partial class DictationServer
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        private void AnswerSoap(HttpListenerContext context)
        {
            var request = new XmlDocument();
            request.Load(context.Request.InputStream);
            var namespaces = new XmlNamespaceManager(request.NameTable);
            namespaces.AddNamespace("soap", SoapNamespace);
            var operation = request.SelectSingleNode("/soap:Envelope/soap:Body/*", namespaces) as XmlElement;
            Func<string, string> argument = name => operation?.ChildNodes.OfType<XmlElement>().FirstOrDefault(element => element.LocalName == name)?.InnerText ?? string.Empty;
            Func<string, int> number = name =>
            {
                int value;
                return int.TryParse(argument(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
            };
            string result;
            switch (operation?.LocalName)
            {
                case "TestAvailability":
                    result = (string.IsNullOrEmpty(blackberryLicense) ? "No Blackberry license" : "Blackberry license " + blackberryLicense)
                        + ", no SQL Connection String (data files in " + data.Folder + ") and "
                        + (Directory.Exists(data.UploadFolder) ? "valid" : "no") + " Upload Folder entry";
                    break;
                case "SplitDrabeTiaJob":
                    result = Split(argument("facilityName"), number("userId"), number("typistId"), number("parentJobNumber"), number("startSecs"),
                        number("overlapSecs"), number("childCount"), number("childSecs"), number("parentStatus"), number("childStatus"));
                    break;
                case "Function15":
                case "Function19":
                    result = Upload(argument("parm6"), number("parm5"), argument("parm7"));
                    break;
                case "Function14":
                    result = CreateJob(number("parm20"), argument("parm21"), argument("parm7"), number("parm1"), number("parm13"), number("parm4"),
                        number("parm8"), number("parm9"), argument("parm6"), argument("parm10"), Enumerable.Range(14, 5).Select(parm => argument("parm" + parm)).ToArray());
                    break;
                default:
                    var fault = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement.Escape((operation?.LocalName ?? "?") +
                        " is not served by this stand-in") + "</faultstring></soap:Fault>";
                    WriteSoap(context, 500, fault);
                    return;
            }
            WriteSoap(context, 200, string.Format("<{0}Response xmlns=\"{1}\"><{0}Result>{2}</{0}Result></{0}Response>",
                operation.LocalName, operation.NamespaceURI, SecurityElement.Escape(result)));
        }

        /// <summary>
        /// Splits a job's audio from startSecs into child jobs, childSecs long each (or, when 0,
        /// childCount equal parts), each but the first starting overlapSecs early. The children take
        /// the parent's details and childStatus, the parent parentStatus; a job in a typist queue
        /// goes to the typist. Returns the child job numbers, comma separated, or "" on failure.
        /// </summary>
        private string Split(string facilityName, int userId, int typistId, int parentJobNumber, int startSecs, int overlapSecs,
            int childCount, int childSecs, int parentStatus, int childStatus)
        {
            var parent = data.Job(parentJobNumber);
            var vox = Path.Combine(data.JobsFolder, string.Format("{0:D8}.vox", parentJobNumber));
            if (!string.Equals(facilityName, facility, StringComparison.OrdinalIgnoreCase) || data.Typist(userId) == null
                || parent == null || !File.Exists(vox) || childCount <= 0 && childSecs <= 0)
            {
                return string.Empty;
            }
            var voice = DictationData.ReadVoice(vox);
            var start = Math.Min(startSecs * DictationData.VoiceBytesPerSecond, voice.Length);
            var length = childSecs > 0 ? childSecs * DictationData.VoiceBytesPerSecond : (voice.Length - start + childCount - 1) / childCount;
            if (length <= 0)
            {
                return string.Empty;
            }
            var children = new List<int>();
            for (var offset = start; offset < voice.Length; offset += length)
            {
                var from = Math.Max(start, offset - overlapSecs * DictationData.VoiceBytesPerSecond);
                var part = voice.Skip(from).Take(Math.Min(offset + length, voice.Length) - from).ToArray();
                var jobNumber = data.NextJobNumber();
                var child = new Dictionary<string, object>(parent, StringComparer.OrdinalIgnoreCase);
                data.Table("JOBS").Add(child);
                DictationData.WriteVox(Path.Combine(data.JobsFolder, string.Format("{0:D8}.vox", jobNumber)), part);
                var key = DictationData.Text(parent, "J_PRKEY");
                data.Update("JOBS", child, "J_JNUMBER", jobNumber, "J_SPLIT", string.Format("{0:D8}{1:D4}", parentJobNumber, children.Count + 1),
                    "J_LENGTH", (part.Length + DictationData.VoiceBytesPerSecond - 1) / DictationData.VoiceBytesPerSecond, "J_CURPOS", 0, "J_TRANTIME", 0,
                    "J_PRKEY", key.Substring(0, key.Length - 6) + jobNumber.ToString("D6", CultureInfo.InvariantCulture),
                    "J_STATUS", childStatus, "J_TRANS", childStatus == StatusInTypistQueue ? (object)typistId : null);
                children.Add(jobNumber);
            }
            data.Update("JOBS", parent, "J_SPLIT", parentJobNumber.ToString("D8", CultureInfo.InvariantCulture), "J_STATUS", parentStatus,
                "J_TRANS", parentStatus == StatusInTypistQueue ? (object)typistId : null);
            return string.Join(",", children);
        }

        /// <summary>
        /// Keeps a chunk (base64) of a file the import uploads in the upload folder: chunk 1 starts
        /// the file, each later chunk is added to its end. Returns the file's length so far.
        /// </summary>
        private string Upload(string fileName, int chunk, string content)
        {
            var bytes = Convert.FromBase64String(content);
            using (var file = new FileStream(Path.Combine(data.UploadFolder, Path.GetFileName(fileName)), chunk <= 1 ? FileMode.Create : FileMode.Append))
            {
                file.Write(bytes, 0, bytes.Length);
                return file.Length.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Makes a job of a recording (.vox) the import uploaded, for the typist logged on with the
        /// user id and password: the recording becomes the job's audio, the job waits in the queue
        /// of the typist given (not 0), else for typing in the group of its department and job
        /// type. created is the recording's time (yyyyMMddhhmmss). Returns the job number, or ""
        /// when the logon is refused or the recording was not uploaded.
        /// </summary>
        private string CreateJob(int userId, string password, string fileName, int authorId, int departmentId, int jobTypeId, int priority,
            int typistId, string created, string notes, string[] userFields)
        {
            var upload = Path.Combine(data.UploadFolder, Path.GetFileName(fileName));
            if (LogOn(userId, password) == null || !File.Exists(upload))
            {
                return string.Empty;
            }
            var jobNumber = data.NextJobNumber();
            var vox = Path.Combine(data.JobsFolder, string.Format("{0:D8}.vox", jobNumber));
            File.Move(upload, vox);
            var length = DictationData.ReadVoice(vox).Length;
            DateTime dictated;
            if (!DateTime.TryParseExact(created, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dictated))
            {
                dictated = DictationData.Now();
            }
            var group = data.Table("DEPTTYPE").FirstOrDefault(row => DictationData.Int(row, "DT_DEPTID") == departmentId && DictationData.Int(row, "DT_JOBTYPE") == jobTypeId);
            var job = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            data.Table("JOBS").Add(job);
            data.Update("JOBS", job, "J_JNUMBER", jobNumber, "J_AUTHOR", authorId, "J_DEPT", departmentId, "J_JOBTYPE", jobTypeId,
                "J_TGROUP", DictationData.Int(group, "DT_TRANGRP"), "J_PRIORITY", priority, "J_ONHOLD", 0,
                "J_LENGTH", (length + DictationData.VoiceBytesPerSecond - 1) / DictationData.VoiceBytesPerSecond,
                "J_PRKEY", priority.ToString(CultureInfo.InvariantCulture) + dictated.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture) + jobNumber.ToString("D6", CultureInfo.InvariantCulture),
                "J_STATUS", typistId != 0 ? StatusInTypistQueue : StatusWaitForTyping, "J_TRANS", typistId != 0 ? (object)typistId : null,
                "J_NOTES", notes, "J_STDATE", dictated, "J_REDATE", DictationData.Now(), "J_CRDATE", DictationData.Now(),
                "J_CURPOS", 0, "J_TRANTIME", 0, "J_SRSTATUS", 0, "J_PASSWORD", 0, "J_ARCHIVED", 0, "J_PRREVIEW", 0, "J_POREVIEW", 0, "J_SOURCE", (int)JobSource.wsSourceInternetImporter);
            for (var i = 0; i < userFields.Length; i++)
            {
                job["J_USER" + (i + 1)] = userFields[i];
            }
            return jobNumber.ToString(CultureInfo.InvariantCulture);
        }

        private static void WriteSoap(HttpListenerContext context, int status, string body)
        {
            var bytes = new UTF8Encoding(false).GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
