// Stand-in dictation server: DrabeTiaGetJob.asp (a job's files, or one file of the server's Files
// folder), DrabeTiaPutJobUpdate.asp (a file PUT to FileUpload/ joins its job's files) and the
// files of its Setup folder.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using Drabetia.Dictation.Core.Services;
using Drabetia.Dictation.Data.Requests;

namespace DrabeTia.Server
{
    public partial class DictationServer
    {
        /// <summary>
        /// A file of the server's Setup folder (the client's installer and its Version.txt, which
        /// the program's update check reads), else 404.
        /// </summary>
        private void GetSetupFile(HttpListenerContext context, string path)
        {
            var at = path.IndexOf("/Setup/", StringComparison.OrdinalIgnoreCase);
            var file = at < 0 ? null : Path.Combine(data.Folder, "Setup", Uri.UnescapeDataString(path.Substring(at + 7)));
            if (file != null && File.Exists(file))
            {
                Reply(context, ServiceResultCode.Success, NoError, "application/octet-stream", File.ReadAllBytes(file));
                return;
            }
            context.Response.StatusCode = 404;
            context.Response.Close();
        }

        private void GetJob(HttpListenerContext context, NameValueCollection query)
        {
            // A file request's fifth value is a file name, not a job number.
            var request = ParameterSerializer.Deserialize<GetFileParameters>(query);
            if (LogOn(request.UserId, request.Password) == null)
            {
                Reply(context, ServiceResultCode.Error, FailedLogin);
                return;
            }
            if (request.JobDownloadReason == JobDownloadReason.wsJobDownloadAnyFile || request.JobDownloadReason == JobDownloadReason.wsJobDownloadUpgrade)
            {
                // A file by name; the client sends spaces as character 31.
                var name = Path.GetFileName((request.SourceFileName ?? string.Empty).Replace((char)31, ' '));
                var file = Path.Combine(data.Folder, "Files", name);
                if (name.Length == 0 || !File.Exists(file))
                {
                    Reply(context, ServiceResultCode.Failed, NoData);
                    return;
                }
                Reply(context, ServiceResultCode.Success, NoError, "application/octet-stream", File.ReadAllBytes(file));
                return;
            }
            var parameters = ParameterSerializer.Deserialize<GetJobParameters>(query);
            if (data.Job(parameters.JobNumber) == null)
            {
                Reply(context, ServiceResultCode.Failed, InvalidJobNumber);
                return;
            }
            var files = Directory.GetFiles(data.JobsFolder, string.Format("{0:D8}.*", parameters.JobNumber));
            if (files.Length == 0)
            {
                Reply(context, ServiceResultCode.Success, NoError);
                return;
            }
            // The files back to back, each named by its extension in the headers.
            var body = new MemoryStream();
            foreach (var file in files)
            {
                var extension = Path.GetExtension(file).TrimStart('.');
                var bytes = File.ReadAllBytes(file);
                context.Response.Headers["ws" + extension + "FileStartLocation"] = body.Length.ToString(CultureInfo.InvariantCulture);
                context.Response.Headers["ws" + extension + "FileLength"] = bytes.Length.ToString(CultureInfo.InvariantCulture);
                body.Write(bytes, 0, bytes.Length);
            }
            Reply(context, ServiceResultCode.SpecializedError, NoError, "application/octet-stream", body.ToArray());
        }

        private void PutJobUpdate(HttpListenerContext context, NameValueCollection query)
        {
            var parameters = ParameterSerializer.Deserialize<UpdateJobParameters>(query);
            if (LogOn(parameters.UserId, parameters.Password) == null)
            {
                Reply(context, ServiceResultCode.Error, FailedLogin);
                return;
            }
            var name = Path.GetFileName(parameters.FileName ?? string.Empty);
            var upload = Path.Combine(data.UploadFolder, name);
            if (name.Length == 0 || !File.Exists(upload))
            {
                Reply(context, ServiceResultCode.Failed, UploadFileNotFound);
                return;
            }
            if (parameters.UploadReason != JobUploadReason.AnyFile)
            {
                Reply(context, ServiceResultCode.Error, InvalidRequestReason);
                return;
            }
            // A job's file is named by its job number ({job:D8}.{ext}); it replaces the job's file
            // of that extension.
            int jobNumber;
            if (!int.TryParse(Path.GetFileNameWithoutExtension(name), NumberStyles.None, CultureInfo.InvariantCulture, out jobNumber)
                || data.Job(jobNumber) == null)
            {
                Reply(context, ServiceResultCode.Failed, InvalidJobNumber);
                return;
            }
            File.Copy(upload, Path.Combine(data.JobsFolder, string.Format("{0:D8}{1}", jobNumber, Path.GetExtension(name).ToLowerInvariant())), true);
            File.Delete(upload);
            data.Update("JOBS", data.Job(jobNumber));
            ReplyText(context, ServiceResultCode.Success, NoError, jobNumber.ToString(CultureInfo.InvariantCulture));
        }
    }
}
