/*
 * Declares the contract for a dictation web-service client, the result type its queries return and
 * a lower-level web request abstraction beneath it. Queries come back as an IDataProviderResult
 * over a SafeRecordset, mostly as Tasks. Updates and actions return a plain int code. Downloads
 * yield a Stream, or a final JobDownloadProgress with interim reports and cancellation. The Stream
 * alias is needed because ADODB also defines a Stream type and both namespaces are imported.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using System.IO;
using ADODB;
using Stream = System.IO.Stream;
using System.Runtime.InteropServices;
using Drabetia.Client.Services.DataProvider.Delegates;
using Drabetia.Client.Services.DataProvider.Enums;
using Drabetia.Dictation.Data.Entities;
using Drabetia.Dictation.Data.Requests;

namespace Drabetia.Client.Services.DataProvider
{
    /// <summary>
    /// Client for the dictation web service; most calls return an integer status code, and async
    /// queries wrap an ADO recordset.
    /// </summary>
    public interface IDataProviderClient
    {
        string FilePath { get; set; }
        string ServerUrl { get; set; }
        DataFormat DataFormat { get; set; }
        string InetPassword { get; set; }
        string InetUserId { get; set; }
        JobUploadMethod UploadMethod { get; set; }
        /// <summary>
        /// This property is read-only through the interface, unlike its neighbours, so callers
        /// cannot choose the user type; the implementation sets it.
        /// </summary>
        UserType UserType { get; }
        /// <summary>
        /// There are two credential pairs: InetUserId and InetPassword are strings, while WsUserId
        /// is an int.
        /// </summary>
        int WsUserId { get; set; }
        string WsPassword { get; set; }
        string URLPut { get; set; }

        /// <summary>
        /// Raised with the recordset and its type once requested data arrives.
        /// </summary>
        event DataArrivedHandler DataArrived;
        /// <summary>
        /// Reports transfer progress with server, web service and library error codes.
        /// </summary>
        event ProgressHandler Progress;

        /// <summary>
        /// Authenticate is synchronous, unlike most recordset queries, and takes the recordset type
        /// to request plus a version string.
        /// </summary>
        IDataProviderResult<Drabetia.Dictation.Data.Services.ADODB.SafeRecordset> Authenticate(RecordsetType recordsetType, string version);

        /// <summary>
        /// The job numbers to skip travel as one string, not a collection.
        /// </summary>
        Task<IDataProviderResult<Drabetia.Dictation.Data.Services.ADODB.SafeRecordset>> GetNextJobAsync(string excludeJobNumbers);

        Task<IDataProviderResult<Drabetia.Dictation.Data.Services.ADODB.SafeRecordset>> GetDepartmentsAsync();

        Task<IDataProviderResult<Drabetia.Dictation.Data.Services.ADODB.SafeRecordset>> GetTypistListAsync(string listName);

        Task<IDataProviderResult<Drabetia.Dictation.Data.Services.ADODB.SafeRecordset>> GetDepartmentJobTypesAsync();

        Task<IDataProviderResult<Drabetia.Dictation.Data.Services.ADODB.SafeRecordset>> GetJobTypesAsync();

        Task<IDataProviderResult<Drabetia.Dictation.Data.Services.ADODB.SafeRecordset>> GetJobStatusAsync(int days);

        Task<IDataProviderResult<Drabetia.Dictation.Data.Services.ADODB.SafeRecordset>> GetJobRecordsetAsync(int jobNumber);

        Task<IDataProviderResult<Drabetia.Dictation.Data.Services.ADODB.SafeRecordset>> GetPreTypeCheckAsync(int jobNumber);

        /// <summary>
        /// Interim states go to progress as the download proceeds, and the returned task completes
        /// with the final state; cancel lets the caller stop it.
        /// </summary>
        Task<JobDownloadProgress> DownloadJobAsync(int jobNumber, JobDownloadReason jobDownloadReason,
                                                    IProgress<JobDownloadProgress> progress,
                                                    System.Threading.CancellationToken cancel);

        Task<Stream> DownloadFileAsync(GetFileParameters parameters);

        Task<Stream> DownloadAuthorFileAsync(string sourceFilename, string destFilename, string origDestFilename);
        
        /// <summary>
        /// GetSRRecordset is the only query offered in both async and synchronous forms.
        /// </summary>
        Task<IDataProviderResult<Drabetia.Dictation.Data.Services.ADODB.SafeRecordset>> GetSRRecordsetAsync(int dummy);
        IDataProviderResult<Drabetia.Dictation.Data.Services.ADODB.SafeRecordset> GetSRRecordset(int dummy);
        /// <summary>
        /// The newState values are On Hold, Off Hold, High Priority and Normal Priority.
        /// </summary>
        int UpdateJobState(int context, int jobNumber, JobStateChange newState);

        /// <summary>
        /// typingTimeSecs is a count of seconds; the other counters are plain ints whose units the
        /// signature does not fix.
        /// </summary>
        int UpdateJobTypingComplete(int context, int jobNumber, int typingTimeSecs,
            int srCompleted, int curPos, string uri, int templateChars, int documentChars);

        int UpdateJobFields(int context, int jobNumber, int jobType,
            int department, string userField1, string userField2,
            string userField3, string userField4, string userField5, string notes);

        int UploadFile(int context, string fileName, int srFile);
        int Logoff();
        int RejectJob(int context, int jobNumber);

        /// <summary>
        /// The log takes both logDate and currentDate, plus a single-char event type.
        /// </summary>
        int UpdateTypistLog(int context, DateTime logDate, char eventType,
            int inactiveSecs, int breakSecs, int jobNumber,
            int typingTime, DateTime currentDate);

        int CheckVersion(int context, string currentVersion);
        int UpdateSRStatus(int context, string fileName, int jobNumber, SpeechRecognitionStatus srStatus);

        /// <summary>
        /// This update, the allocation methods and UploadImporterJob take no context argument,
        /// unlike most other int-returning calls.
        /// </summary>
        int UpdateJobDetailsByTypist(int jobNumber, int priority, int department, int jobType, int targetDate,
            string notes, string userField1, string userField2, string userField3, string userField4, string userField5);

        int ReviewCompleted(int context, int jobNumber, int status, bool reviewComplete);
        /// <summary>
        /// This synchronous overload returns a status code, while DownloadFileAsync returns the
        /// file content as a Stream.
        /// </summary>
        int DownloadFile(int context, string sourceFileName, string destFileName);
        int CompleteJob(int context, int jobNumber, int authorId, int jobComplete);

        int LicenseRequest(int context, LicenseRequest licenseRequest);
 
        int DownloadRtfFile(int context, string sourceFileName, string destFileName);

        int UpdateHidden(int context, int jobNumber, string hidden);
        int CheckPasswordHistory(int context, string newPassword);
        int UpdateTypistGroup(int context, int typistId, int groupId, bool addGroup);
        int SendEmail(int context, string emailFrom, string emailTo, string subject, string body, int userId, bool isTypist);
        /// <summary>
        /// jobNumber is passed by reference so the server can return the number given to the
        /// uploaded job.
        /// </summary>
        int UploadJob(int context, string fileName, Recordset rstJob, 
                      JobUploadReason uploadReason,
                      int reviewComplete, DateTime createdDate, DateTime closedDate, DateTime currentDate, ref string jobNumber);

        /// <summary>
        /// The job number comes back through the ref string, as in UploadJob.
        /// </summary>
        int UploadImporterJob(string fileName, Recordset rsJob, ref string jobNumber);

        int UpdatePassword(int context, string newPassword);
        /// <summary>
        /// Each allocation call takes ignoreChecks; the ...Check variants take the same job and
        /// target ids as the allocating calls.
        /// </summary>
        int AllocateToATypistAndGroup(int jobNumber, int typistId, int groupId, bool ignoreChecks);
        int AllocateToATypistCheck(int jobNumber, int typistId, bool ignoreChecks);
        int AllocateToAGroupCheck(int jobNumber, int groupId, bool ignoreChecks);
        int AllocateToATypist(int jobNumber, int newTypistId, bool ignoreChecks, bool isRetypeRequest);
        int AllocateToATypistWithRetypeFlag(int jobNumber, int targetTypistId, bool ignoreChecks, bool isRetypeRequest);
    }

    /// <summary>
    /// Adds HTTP status, any caught exception and an error code to a service result; ParseResult
    /// fills these from a web response.
    /// </summary>
    public interface IDataProviderResult<TResult>: Dictation.Core.Services.IServiceResult<TResult>
    {
        HttpStatusCode HttpStatusCode { get; set; }
        Exception Exception { get; set; }
        int ErrorCode { get; set; }
        /// <summary>
        /// ParseResult takes a WebResponse, from which it fills HttpStatusCode, Exception and
        /// ErrorCode.
        /// </summary>
        void ParseResult(WebResponse response);
    }

    /// <summary>
    /// Hidden from COM, unlike the recordset delegates, which marshal through IDispatch.
    /// </summary>
    [ComVisible(false)]
    public interface IDataProviderWebRequest
    {
        /// <summary>
        /// Each call takes a target Uri and a caller-chosen parameters object of any type; the call
        /// decides how to send it.
        /// </summary>
        DataProviderResult GetString<TParameters>(Uri uri, TParameters parameters);

        DataProviderRecordsetResult GetRecordset<TParameters>(Uri uri, TParameters parameters);

        Task<DataProviderResult> GetStringAsync<TParameters>(Uri uri, TParameters parameters);

        Task<DataProviderRecordsetResult> GetRecordsetAsync<TParameters>(Uri uri, TParameters parameters);

        DataProviderFileResult GetFile<TParameters>(Uri uri, TParameters parameters);

        /// <summary>
        /// This is the only async call without a synchronous counterpart, and it hands back the raw
        /// web response rather than parsed data.
        /// </summary>
        Task<DataProviderWebResponseResult> GetWebResponseAsync<TParameters>(Uri uri, TParameters parameters);
    }
}
