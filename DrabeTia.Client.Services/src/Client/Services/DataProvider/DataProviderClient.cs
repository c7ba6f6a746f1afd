namespace Drabetia.Client.Services.DataProvider
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    using ADODB;
    using Stream = System.IO.Stream;

    using Drabetia.Client.Services.DataProvider.Delegates;
    using Drabetia.Client.Services.DataProvider.Enums;
    using Drabetia.Dictation.Core.ExtensionMethods;
    using Drabetia.Dictation.Core.Services;
    using Drabetia.Dictation.Data;
    using Drabetia.Dictation.Data.Requests;
    using Drabetia.Dictation.Data.Services.ADODB;
    using Drabetia.Dictation.Core;
    using System.Reflection;
    using Drabetia.Dictation.Data.Entities;
    using Drabetia.Dictation.Data.Constants;
    using Drabetia.Dictation.Data;
    using Drabetia.Dictation.Data.Requests;
    using Drabetia.Dictation.Data.Requests;
    using Drabetia.Dictation.Data.Requests;
    using Drabetia.Dictation.Data.Requests;
    using Drabetia.Dictation.Data.Entities;
    using Drabetia.Dictation.Data.Services.ADODB;
    using Drabetia.Dictation.Data.Requests;
    using Drabetia.Dictation.Data.Requests;
    using Drabetia.Dictation.Data.Requests;

    /// <summary>
    /// Client for the central dictation server. Each operation builds a parameter object, fills in
    /// the session credentials and posts it to one of the server pages named below. Update methods
    /// return the server's error code.
    /// </summary>
    public class DataProviderClient : IDataProviderClient
    {
        /// <summary>
        /// The default server URL.
        /// </summary>
        internal const string DefaultServerUrl = "http://localhost/drabetia";

        /// <summary>
        /// The get data filename.
        /// </summary>
        private const string GetDataFilename = "DrabeTiaGetData.asp";

        /// <summary>
        /// The get job filename.
        /// </summary>
        private const string GetJobFilename = "DrabeTiaGetJob.asp";

        /// <summary>
        /// The post job filename.
        /// </summary>
        private const string PostJobFilename = "DrabeTiaPostJob.asp";

        /// <summary>
        /// The update data filename.
        /// </summary>
        private const string UpdateDataFilename = "DrabeTiaUpdateData.asp";

        /// <summary>
        /// The update job filename.
        /// </summary>
        private const string UpdateJobFilename = "DrabeTiaPutJobUpdate.asp";

        private readonly IDataProviderWebRequest request;

        /// <summary>
        /// Read once per process from the executing assembly's file version and sent as
        /// ClientVersion by Create.
        /// </summary>
        private static readonly string version = ReflectionUtilities.GetFileVersion(Assembly.GetExecutingAssembly());

        /// <summary>
        /// Size of the read buffer used for each file in DownloadJobAsync. It must be positive for
        /// any data to be read.
        /// </summary>
        public int BufferSize { get; set; }

        public static DataProviderClient Create(Guid clientId)
        {
            // The API version sent to the server is fixed at 4.0.0 whatever the assembly version.
            var headers = new ClientRequestHeaders
            {
                ClientApiVersion = new Version("4.0.0"),
                ClientVersion = new Version(version),
                ClientId = clientId,
            };

            return new DataProviderClient(headers);
        }

        public DataProviderClient(ClientRequestHeaders headers)
            :this(new DataProviderWebRequest(headers))
        {
            // The typist client's id (its upgrade code) signs in as a typist; every other id signs
            // in as an author. The other constructor leaves UserType at its default value.
            UserType = headers.ClientId == Clients.UpgradeCodeClientGuid ? UserType.Typist : UserType.Author;
        }

        /// <summary>
        /// Job numbers with a download in progress in DownloadJobAsync. An entry is added on entry
        /// and removed in its finally block.
        /// </summary>
        private List<int> currentJobDownloads = new List<int>();

        public DataProviderClient(IDataProviderWebRequest dataProviderWebRequest)
        {
            this.request = dataProviderWebRequest;
            this.ServerUrl = DataProviderClient.DefaultServerUrl;

            // buffer size of .NET - 81920bytes
            this.BufferSize = 81920;
        }

        /// <summary>
        /// Gets or sets the data format.
        /// </summary>
        public DataFormat DataFormat { get; set; }

        /// <summary>
        /// Gets or sets the file path.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Gets or sets the inet password.
        /// </summary>
        public string InetPassword { get; set; }

        /// <summary>
        /// Gets or sets the inet user id.
        /// </summary>
        public string InetUserId { get; set; }

        /// <summary>
        /// Gets or sets the upload method.
        /// </summary>
        public JobUploadMethod UploadMethod { get; set; }

        /// <summary>
        /// Gets or sets the URL put.
        /// </summary>
        public string URLPut { get; set; }

        /// <summary>
        /// Must be non-blank before any request. ConstructUri throws otherwise and strips trailing
        /// slashes from it.
        /// </summary>
        public string ServerUrl { get; set; }

        public UserType UserType { get; private set; }

        public int WsUserId { get; set; }

        public string WsPassword { get; set; }

        /// <summary>
        /// Indicates that a particular data chunk has arrived with an asynchronous request.
        /// </summary>
        public event DataArrivedHandler DataArrived;

        /// <summary>
        /// Indicates that progress on a request has been made.
        /// </summary>
        public event ProgressHandler Progress;

        /// <summary>
        /// The authenticate.
        /// </summary>
        /// <param name="recordsetType">
        /// The recordset type.
        /// </param>
        /// <param name="version">
        /// The version.
        /// </param>
        /// <returns>
        /// The <see cref="IDataProviderResult"/>.
        /// </returns>
        public IDataProviderResult<SafeRecordset> Authenticate(RecordsetType recordsetType, string version)
        {
            // The credentials and user type set here are set again, with the same values, by
            // PrepareParameters inside GetRecordset. ClientVersion takes the version argument,
            // which hides the static field of the same name. The computer reported is where the
            // typist's chat listens: General\ChatHost (host[:port]) where set.
            var parameters = new AuthenticateParameters()
            {
                DataFormat = DataFormat.wsDataFormatADO,
                ClientVersion = version,
                RecordsetType = recordsetType,
                LoggedOnComputer = Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\DrabeTia\General", "ChatHost", null) as string ?? Environment.MachineName,
                UserType = UserType,
                Password = WsPassword,
                UserId = WsUserId,
            };

            return GetRecordset(parameters);
        }

        /// <summary>
        /// The get next job.
        /// </summary>
        /// <param name="excludeJobNumbers">
        /// The exclude job numbers.
        /// </param>
        /// <returns>
        /// </returns>
        public async Task<IDataProviderResult<SafeRecordset>> GetNextJobAsync(string excludeJobNumbers)
        {
            var parameters = new GetDataQueryParameters
            {
                RecordsetType = RecordsetType.wsRecordsetNextJob,
                QueryParameters = excludeJobNumbers,
                MachineName = Environment.MachineName,
            };

            return await GetRecordsetAsync(parameters);
        }

        /// <summary>
        /// The get personal queue.
        /// </summary>
        /// <returns>
        /// The <see cref="IDataProviderResult"/>.
        /// </returns>
        public async Task<IDataProviderResult<SafeRecordset>> GetPersonalQueueAsync()
        {
            return await GetRecordsetAsync(RecordsetType.wsRecordsetPersonalQueue);
        }

        /// <summary>
        /// The get departments.
        /// </summary>
        /// <returns>
        /// The <see cref="IDataProviderResult"/>.
        /// </returns>
        public async Task<IDataProviderResult<SafeRecordset>> GetDepartmentsAsync()
        {
            return await GetRecordsetAsync(RecordsetType.wsRecordsetDepartment);
        }

        /// <summary>
        /// The get typist list.
        /// </summary>
        /// <param name="listName">
        /// The list name.
        /// </param>
        /// <returns>
        /// The <see cref="IDataProviderResult"/>.
        /// </returns>
        public async Task<IDataProviderResult<SafeRecordset>> GetTypistListAsync(string listName)
        {
            var parameters = new GetDataQueryParameters
            {
                RecordsetType = RecordsetType.wsRecordsetTypistList,
                QueryParameters = listName,
                MachineName = Environment.MachineName
            };

            return await GetRecordsetAsync(parameters);
        }

        /// <summary>
        /// The get department job types.
        /// </summary>
        /// <returns>
        /// The <see cref="IDataProviderResult"/>.
        /// </returns>
        public async Task<IDataProviderResult<SafeRecordset>> GetDepartmentJobTypesAsync()
        {
            return await GetRecordsetAsync(RecordsetType.wsRecordsetDeptJobType);
        }

        /// <summary>
        /// The get job types.
        /// </summary>
        /// <returns>
        /// The <see cref="IDataProviderResult"/>.
        /// </returns>
        public async Task<IDataProviderResult<SafeRecordset>> GetJobTypesAsync()
        {
            return await GetRecordsetAsync(RecordsetType.wsRecordsetJobType);
        }

        /// <summary>
        /// The get job status.
        /// </summary>
        /// <param name="days">
        /// The days.
        /// </param>
        /// <returns>
        /// The <see cref="IDataProviderResult"/>.
        /// </returns>
        public async Task<IDataProviderResult<SafeRecordset>> GetJobStatusAsync(int days)
        {
            var parameters = new GetDataQueryParameters
            {
                RecordsetType = RecordsetType.wsRecordsetStatusList,
                QueryParameters = days.ToString(System.Globalization.CultureInfo.InvariantCulture),
                MachineName = Environment.MachineName
            };

            return await GetRecordsetAsync(parameters);
        }

        /// <summary>
        /// The get job recordset.
        /// </summary>
        /// <param name="jobNumber">
        /// The job number.
        /// </param>
        /// <returns>
        /// The <see cref="IDataProviderResult"/>.
        /// </returns>
        public async Task<IDataProviderResult<SafeRecordset>> GetJobRecordsetAsync(int jobNumber)
        {
            var parameters = new GetDataJobParameters()
            {
                RecordsetType = RecordsetType.wsRecordsetJob,
                JobNumber = jobNumber
            };

            return await GetRecordsetAsync(parameters);
        }

        public async Task<IDataProviderResult<SafeRecordset>> GetSRRecordsetAsync(int dummy)
        {
            var parameters = new GetDataJobParameters()
            {
                RecordsetType = RecordsetType.wsRecordsetSpeechRec,
                JobNumber = dummy
            };

            return await GetRecordsetAsync(parameters);
        }

        public IDataProviderResult<SafeRecordset> GetSRRecordset(int dummy)
        {
            var parameters = new GetDataJobParameters()
            {
                RecordsetType = RecordsetType.wsRecordsetSpeechRec,
                JobNumber = dummy
            };

            return GetRecordset(parameters);
        }

        /// <summary>
        /// The get pre type check.
        /// </summary>
        /// <param name="jobNumber">
        /// The job number.
        /// </param>
        /// <returns>
        /// The <see cref="IDataProviderResult"/>.
        /// </returns>
        public async Task<IDataProviderResult<SafeRecordset>> GetPreTypeCheckAsync(int jobNumber)
        {
            var parameters = new GetDataJobParameters
            {
                RecordsetType = RecordsetType.wsRecordsetPreTypeCheck,
                JobNumber = jobNumber
            };

            return await GetRecordsetAsync(parameters);
        }

        /// <summary>
        /// The update job state.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="jobNumber">
        /// The job number.
        /// </param>
        /// <param name="newState">
        /// The new state.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int UpdateJobState(int context, int jobNumber, JobStateChange newState)
        {
            UpdateType updateType;

            // Only the four priority and hold changes map to an update code. Any other value
            // throws before a request is sent.
            switch (newState)
            {
                case JobStateChange.wsStateHighPriority:
                    updateType = UpdateType.wsUpdateJobHighPriority;
                    break;
                case JobStateChange.wsStateNormalPriority:
                    updateType = UpdateType.wsUpdateJobNormalPriority;
                    break;
                case JobStateChange.wsStateOffHold:
                    updateType = UpdateType.wsUpdateTakeJobOffHold;
                    break;
                case JobStateChange.wsStateOnHold:
                    updateType = UpdateType.wsUpdatePutJobOnHold;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("newState");
            }

            var parameters = new UpdateDataJobParameters
            {
                JobNumber = jobNumber,
                UpdateType = updateType
            };

            return InnerUpdateData(parameters);
        }

        /// <summary>
        /// The inner update data.
        /// </summary>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        /// <typeparam name="TParameters">
        /// Parameters used for this update.
        /// </typeparam>
        private int InnerUpdateData<TParameters>(TParameters parameters)
            where TParameters : DataProviderParameters
        {
            PrepareParameters(parameters);

            var uri = ConstructUri(UpdateDataFilename, parameters);
            // Only the error code is returned. The response is disposed before the method returns.
            using (var response = request.GetString(uri, parameters))
            {
                return response.ErrorCode;
            }
        }

        /// <summary>
        /// Sends the update and parses the server's result value as an int. An empty, null or
        /// non-numeric result all come back as 0, the same as a real 0, and the error code is not
        /// returned.
        /// </summary>
        private int InnerResultValue<TParameters>(TParameters parameters)
            where TParameters : DataProviderParameters
        {
            PrepareParameters(parameters);

            var uri = ConstructUri(UpdateDataFilename, parameters);
            using (var response = request.GetString(uri, parameters))
            {
                if (string.IsNullOrEmpty(response.ResultValue))
                {
                    return 0;
                }

                int resultValue;
                try
                {
                    // Convert.ToInt32 on a string uses the current culture. For example, "12"
                    // gives 12, and "abc" throws and falls through to 0.
                    resultValue = System.Convert.ToInt32(response.ResultValue);
                }
                catch
                {
                    resultValue = 0;
                }

                return resultValue;
            }
        }

        /// <summary>
        /// Copies the session credentials and user type onto every request, overwriting any values
        /// the caller set.
        /// </summary>
        private void PrepareParameters(DataProviderParameters parameters)
        {
            parameters.UserId = WsUserId;
            parameters.Password = WsPassword;
            parameters.UserType = UserType;
        }

        /// <summary>
        /// This overload also fixes DataFormat to ADODB. It runs only where the static type of the
        /// argument is GetDataParameters. Inside the generic methods below, the call binds at
        /// compile time to the base overload and DataFormat is left as the caller set it.
        /// </summary>
        private void PrepareParameters(GetDataParameters parameters)
        {
            PrepareParameters((DataProviderParameters)parameters);
            parameters.DataFormat = DataFormat.wsDataFormatADO;
        }

        /// <summary>
        /// The update job typing complete.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="jobNumber">
        /// The job number.
        /// </param>
        /// <param name="typingTimeSecs">
        /// The typing time secs.
        /// </param>
        /// <param name="srCompleted">
        /// The sr completed.
        /// </param>
        /// <param name="curPos">
        /// The cur pos.
        /// </param>
        /// <param name="uri">
        /// The uri.
        /// </param>
        /// <param name="templateChars">
        /// The template chars.
        /// </param>
        /// <param name="documentChars">
        /// The document chars.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int UpdateJobTypingComplete(
            int context,
            int jobNumber,
            int typingTimeSecs,
            int srCompleted,
            int curPos,
            string uri,
            int templateChars,
            int documentChars)
        {
            var parameters = new TypingCompleteParameters
                                {
                                    CurrentPosition = curPos,
                                    DocumentCharacters = documentChars,
                                    JobNumber = jobNumber,
                                    TemplateCharacters = templateChars,
                                    TypingState = srCompleted,
                                    TypingTimeInSeconds = typingTimeSecs,
                                    URI = uri,
                                    UpdateType = UpdateType.wsUpdateTypingComplete
                                };

            return InnerUpdateData(parameters);
        }

        /// <summary>
        /// The update job fields.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="jobNumber">
        /// The job number.
        /// </param>
        /// <param name="jobType">
        /// The job type.
        /// </param>
        /// <param name="department">
        /// The department.
        /// </param>
        /// <param name="userField1">
        /// The user field 1.
        /// </param>
        /// <param name="userField2">
        /// The user field 2.
        /// </param>
        /// <param name="userField3">
        /// The user field 3.
        /// </param>
        /// <param name="userField4">
        /// The user field 4.
        /// </param>
        /// <param name="userField5">
        /// The user field 5.
        /// </param>
        /// <param name="notes">
        /// The notes.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int UpdateJobFields(
            int context,
            int jobNumber,
            int jobType,
            int department,
            string userField1,
            string userField2,
            string userField3,
            string userField4,
            string userField5,
            string notes)
        {
            var parameters = new UpdateJobFieldsParameters
                                {
                                    Department = department,
                                    JobNumber = jobNumber,
                                    JobType = jobType,
                                    Notes = notes,
                                    UpdateType = UpdateType.wsUpdateJobFields,
                                    UserField1 = userField1,
                                    UserField2 = userField2,
                                    UserField3 = userField3,
                                    UserField4 = userField4,
                                    UserField5 = userField5
                                };

            return InnerUpdateData(parameters);
        }

        /// <summary>
        /// The upload file.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <param name="srFile">
        /// The sr file.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int UploadFile(int context, string fileName, int srFile)
        {
            var client = new DrabetiaWebClient();
            // The upload authenticates with the Windows credentials of the current process, not
            // WsUserId and WsPassword.
            client.UseDefaultCredentials = true;

            Uri address = new Uri(string.Format("{0}/FileUpload/{1}", this.ServerUrl, Path.GetFileName(fileName)));

            client.UploadFile(address, "PUT", fileName);
            // Credentials are set here directly because PrepareParameters is not called on this
            // path. The job fields are left empty or zero, with only the upload reason, file name,
            // machine name and srFile flag carrying values.
            var parameters = new UpdateJobParameters
            {
                UserId = this.WsUserId,
                Password = this.WsPassword,
                UploadReason = JobUploadReason.AnyFile,
                FileName = Path.GetFileName(fileName),
                AuthorReference = null,
                JobNumber = 0,
                ComputerName = Environment.MachineName,
                Department = 0,
                JobType = 0,
                Author = 0,
                Priority = JobPriority.Normal,
                PreTypeReviewRequired = false,
                PostTypeReviewRequired = false,
                UserField1 = null,
                UserField2 = null,
                UserField3 = null,
                UserField4 = null,
                UserField5 = null,
                Notes = null,
                ReviewComplete = false,
                DateCreated = new DateTime?(),
                DateClosed = new DateTime?(),
                ClientDate = new DateTime?(),
                SpeechRecognitionStatus = SpeechRecognitionStatus.wsVRNotApplicable,
                SpeechRecognitionContext = null,
                SpeechRecognitionUserId = null,
                PreviousStatus = JobStatus.wsStatusAuthoring,
                FileUploadFlag = srFile,
                TypistOrGroupId = null,
                RequiredBy = 0,
                Hidden = null,
                SpeechKitGuid = null
            };

            var uri = ConstructUri(UpdateJobFilename, parameters);
            using (var response = request.GetString(uri, parameters))
            {
                return response.ErrorCode;
            }
        }

        /// <summary>
        /// Logs off the user from the data provider.
        /// </summary>
        /// <returns>The error code.</returns>
        public int Logoff()
        {
            // Only the session credentials and the update code are sent.
            var parameters = new UpdateDataParameters
            {
                UpdateType = UpdateType.wsUpdateLogoff,
            };
            
            return InnerUpdateData(parameters);
        }

        /// <summary>
        /// Rejects the job.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="jobNumber">The job number.</param>
        /// <returns></returns>
        public int RejectJob(int context, int jobNumber)
        {
            var parameters = new UpdateDataJobParameters
            {
                UpdateType = UpdateType.wsUpdateRejectJob,
                JobNumber = jobNumber
            };

            return InnerUpdateData(parameters);
        }

        /// <summary>
        /// The update typist log.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="logDate">
        /// The log date.
        /// </param>
        /// <param name="eventType">
        /// The event type.
        /// </param>
        /// <param name="inactiveSecs">
        /// The inactive secs.
        /// </param>
        /// <param name="breakSecs">
        /// The break secs.
        /// </param>
        /// <param name="jobNumber">
        /// The job number.
        /// </param>
        /// <param name="typingTime">
        /// The typing time.
        /// </param>
        /// <param name="currentDate">
        /// The current date.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int UpdateTypistLog(
            int context,
            DateTime logDate,
            char eventType,
            int inactiveSecs,
            int breakSecs,
            int jobNumber,
            int typingTime,
            DateTime currentDate)
        {
            var parameters = new TypistLogParameters
                                {
                                    BreakSeconds = breakSecs,
                                    ClientDate = currentDate,
                                    EventDate = logDate,
                                    EventType = eventType,
                                    InactivitySeconds = inactiveSecs,
                                    JobNumber = jobNumber,
                                    TypingTime = typingTime,
                                    UpdateType = UpdateType.wsUpdateTypistLog
                                };

            return InnerUpdateData(parameters);
        }

        /// <summary>
        /// Checks the version of the client.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="currentVersion">The current version.</param>
        /// <returns></returns>
        public int CheckVersion(int context, string currentVersion)
        {
            var parameters = new CheckVersionParameters
            {
                UpdateType = UpdateType.wsUpdateCheckVersion,
                Version = currentVersion
            };

            return InnerUpdateData(parameters);
        }

        /// <summary>
        /// The update sr status.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <param name="jobNumber">
        /// The job number.
        /// </param>
        /// <param name="srStatus">
        /// The sr status.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int UpdateSRStatus(
            int context,
            string fileName,
            int jobNumber,
            SpeechRecognitionStatus srStatus)
        {
            var parameters = new SpeechRecStatusParameters
                                {
                                    JobNumber = jobNumber,
                                    SMFileName = fileName,
                                    SpeechRecognitionStatus = srStatus,
                                    UpdateType = UpdateType.wsUpdateSRStatus
                                };

            return InnerUpdateData(parameters);
        }

        public int UpdateJobDetailsByTypist(int jobNumber, int priority, int department, int jobType, int targetDate, string notes, string userField1, string userField2, string userField3, string userField4, string userField5)
        {
            // targetDate is sent as TargetDateMinsAfterReadyDate with no conversion.
            var parameters = new UpdateJobDetailsByTypistParameters
            {
                Department = department,
                JobNumber = jobNumber,
                JobType = jobType,
                Notes = notes,
                Priority = priority,
                TargetDateMinsAfterReadyDate = targetDate,
                UpdateType = UpdateType.wsiUpdateJobDetailsByTypist,
                UserField1 = userField1,
                UserField2 = userField2,
                UserField3 = userField3,
                UserField4 = userField4,
                UserField5 = userField5
            };
            return this.InnerUpdateData(parameters);
        }

        /// <summary>
        /// The review completed.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="jobNumber">
        /// The job number.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <param name="reviewComplete">
        /// The review complete.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int ReviewCompleted(int context, int jobNumber, int status, bool reviewComplete)
        {
            var parameters = new ReviewCompleteParameters
                                {
                                    IsJobReviewComplete = reviewComplete,
                                    JobNumber = jobNumber,
                                    PreviousStatus = status,
                                    UpdateType = UpdateType.wsUpdateReviewComplete
                                };

            return InnerUpdateData(parameters);
        }

        /// <summary>
        /// The download file.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="sourceFileName">
        /// The source file name.
        /// </param>
        /// <param name="destFileName">
        /// The dest file name.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int DownloadFile(int context, string sourceFileName, string destFileName)
        {
            var parameters = new GetFileParameters
                        {
                            JobDownloadReason = JobDownloadReason.wsJobDownloadAnyFile,
                            SourceFileName = sourceFileName,
                            DestinationFileName = destFileName,
                            Parameter7 = false
                        };

            // The cast selects the overload that sets only credentials and user type.
            this.PrepareParameters((DataProviderParameters)parameters);
            var uri = ConstructUri(GetJobFilename, parameters);
            using (var dataProviderFileResult = this.request.GetFile(uri, parameters))
            {
                // If they have asked for a file, .NET will have set ContentLength to -1 if there is no data. We don't try to create the
                // destination file if it didn't accept any data.
                if (dataProviderFileResult.ContentLength > 0)
                {
                    // FileMode.Create truncates an existing destination file, so a successful
                    // download replaces it completely.
                    var fileInfo = new FileInfo(destFileName);

                    // When transferring a file back from the server, only WebRequestMethods.Http.Get is accepted, so we generally don't have to worry about
                    // file attributes for file transfers. Even FileAccess.Write is appropriate - only the server will be reading/writing the file.
                    using (var fileStreamResult = fileInfo.Open(FileMode.Create, FileAccess.Write, FileShare.Read))
                    {
                        dataProviderFileResult.ResultValue.CopyTo(fileStreamResult);
                    }
                }

                return dataProviderFileResult.ErrorCode;
            }
        }

        /// <summary>
        /// The complete job.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="jobNumber">
        /// The job number.
        /// </param>
        /// <param name="authorId">
        /// The author id.
        /// </param>
        /// <param name="jobComplete">
        /// The job complete.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int CompleteJob(int context, int jobNumber, int authorId, int jobComplete)
        {
            var parameters = new CompleteJobParameters
                                {
                                    AuthorId = authorId,
                                    JobNumber = jobNumber,
                                    UpdateType = UpdateType.wsUpdateCompleteJob
                                };

            return InnerUpdateData(parameters);
        }

        /// <summary>
        /// The license request.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="licenseRequest">
        /// The license request.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int LicenseRequest(int context, Dictation.Data.Requests.LicenseRequest licenseRequest)
        {
            var parameters = new LicenseParameters
                                {
                                    LicenseFunction = licenseRequest,
                                    UpdateType = UpdateType.wsUpdateLicense
                                };

            return InnerResultValue(parameters);
        }

        /// <summary>
        /// The download rtf file.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="sourceFileName">
        /// The source file name.
        /// </param>
        /// <param name="destFileName">
        /// The dest file name.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int DownloadRtfFile(int context, string sourceFileName, string destFileName)
        {
            // The only difference from DownloadFile is Parameter7 being true.
            var parameters = new GetFileParameters
                        {
                            JobDownloadReason = JobDownloadReason.wsJobDownloadAnyFile,
                            SourceFileName = sourceFileName,
                            DestinationFileName = destFileName,
                            Parameter7 = true
                        };

            this.PrepareParameters((DataProviderParameters)parameters);
            var uri = ConstructUri(GetJobFilename, parameters);
            using (var dataProviderFileResult = this.request.GetFile(uri, parameters))
            {
                // If they have asked for a file, .NET will have set ContentLength to -1 if there is no data. We don't try to create the
                // destination file if it didn't accept any data.
                if (dataProviderFileResult.ContentLength > 0)
                {
                    var fileInfo = new FileInfo(destFileName);

                    // When transferring a file back from the server, only WebRequestMethods.Http.Get is accepted, so we generally don't have to worry about
                    // file attributes for file transfers. Even FileAccess.Write is appropriate - only the server will be reading/writing the file.
                    using (var fileStreamResult = fileInfo.Open(FileMode.Create, FileAccess.Write, FileShare.Read))
                    {
                        dataProviderFileResult.ResultValue.CopyTo(fileStreamResult);
                    }
                }

                return dataProviderFileResult.ErrorCode;
            }
        }

        /// <summary>
        /// The update hidden.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="jobNumber">
        /// The job number.
        /// </param>
        /// <param name="hidden">
        /// The hidden.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int UpdateHidden(int context, int jobNumber, string hidden)
        {
            var parameters = new UpdateHiddenParameters
                                {
                                    Hidden = hidden,
                                    JobNumber = jobNumber,
                                    UpdateType = UpdateType.wsUpdateHidden
                                };

            return InnerUpdateData(parameters);
        }

        /// <summary>
        /// Checks a new password against the password history.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="newPassword">New password to check</param>
        /// <returns>The error code.</returns>
        public int CheckPasswordHistory(int context, string newPassword)
        {
            var parameters = new PasswordParameters
            {
                NewPassword = newPassword,
                UpdateType = UpdateType.wsUpdateCheckPassword
            };

            return InnerUpdateData(parameters);
        }

        /// <summary>
        /// Gets the client to add/remove a typist from a typist group.
        /// </summary>
        /// <param name="context">Context, not currently used.</param>
        /// <param name="typistId">User ID of typist.</param>
        /// <param name="groupId">Group ID of group.</param>
        /// <param name="addGroup">Add to group if true, or remove from group if false.</param>
        /// <returns>The error code.</returns>
        public int UpdateTypistGroup(int context, int typistId, int groupId, bool addGroup)
        {
            var parameters = new TypistGroupParameters
                                {
                                    AddToGroup = addGroup,
                                    TypistGroupId = groupId,
                                    TypistId = typistId,
                                    UpdateType = UpdateType.wsUpdateTypistGroup,
                                };

            return InnerUpdateData(parameters);
        }

        /// <summary>
        /// Sends an email.
        /// </summary>
        /// <param name="context">Context, not currently used.</param>
        /// <param name="emailFrom">From email address.</param>
        /// <param name="emailTo">To email address.</param>
        /// <param name="subject">The email subject.</param>
        /// <param name="body">The email body.</param>
        /// <param name="userId">The user id of who the email is going to.</param>
        /// <param name="isTypist">Send to a typist if true, else send to an author.</param>
        /// <returns>The error code.</returns>
        public int SendEmail(int context, string emailFrom, string emailTo, string subject, string body, int userId, bool isTypist)
        {
            var parameters = new SendEmailParameters
                                {
                                    Body = body,
                                    From = emailFrom,
                                    Subject = subject,
                                    To = emailTo,
                                    ToTypist = isTypist,
                                    ToUserId = userId,
                                    UpdateType = UpdateType.wsUpdateSendEmail,
                                };

            return InnerUpdateData(parameters);
        }

        /// <summary>
        /// The allocate to a typist.
        /// </summary>
        /// <param name="jobNumber">
        /// The job number.
        /// </param>
        /// <param name="newTypistId">
        /// The new typist id.
        /// </param>
        /// <param name="ignoreChecks">
        /// The ignore checks.
        /// </param>
        /// <param name="isRetypeRequest">
        /// The is retype request.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int AllocateToATypist(int jobNumber, int newTypistId, bool ignoreChecks, bool isRetypeRequest)
        {
            // Allocates the job to one typist. Checks and the retype flag travel with the request;
            // the server applies them.
            var dataParameters = new AllocateToTypistParameters
            {
                IgnoreChecks = ignoreChecks,
                IsRetypeRequest = isRetypeRequest,
                JobNumber = jobNumber,
                NewTypist = newTypistId,
                UpdateType = UpdateType.wsUpdateAllocateToTypist
            };

            return this.InnerUpdateData(dataParameters);
        }

        /// <summary>
        /// The upload job.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <param name="rstJob">
        /// The rst job.
        /// </param>
        /// <param name="uploadReason">
        /// The upload reason.
        /// </param>
        /// <param name="reviewComplete">
        /// The review complete.
        /// </param>
        /// <param name="createdDate">
        /// The created date.
        /// </param>
        /// <param name="closedDate">
        /// The closed date.
        /// </param>
        /// <param name="currentDate">
        /// The current date.
        /// </param>
        /// <param name="jobNumber">
        /// The job number.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int UploadJob(
            int context,
            string fileName,
            ADODB.Recordset rstJob,
            JobUploadReason uploadReason,
            int reviewComplete,
            DateTime createdDate,
            DateTime closedDate,
            DateTime currentDate,
            ref string jobNumber)
        {
            var client = new DrabetiaWebClient();
            client.UseDefaultCredentials = true;
            Uri address = new Uri(string.Format("{0}/FileUpload/{1}", this.ServerUrl, Path.GetFileName(fileName)));

            // The file is uploaded before the job update is sent, and both use only the file name
            // without its directory. If the upload throws, no update request is made.
            client.UploadFile(address, "PUT", fileName);
            var stDate = (DateTime)rstJob.Fields["J_STDATE"].Value;
            // The result is the whole minutes from closedDate to the job's J_STDATE, truncated
            // toward zero. For example, J_STDATE 10:30 and closedDate 10:00 give 30. Anything
            // under 2, including a J_STDATE earlier than closedDate, is sent as 0.
            var closeDate = (int)stDate.Subtract(closedDate).TotalMinutes;
            if (closeDate < 2)
            {
                closeDate = 0;
            }

            // Each direct cast from a recordset field throws InvalidCastException when that field
            // holds DBNull. The ToString calls turn DBNull into an empty string.
            var parameters = new UpdateJobParameters
                                {
                                    UserId = this.WsUserId,
                                    Password = this.WsPassword,
                                    UploadReason = uploadReason,
                                    FileName = Path.GetFileName(fileName),
                                    AuthorReference = rstJob.Fields["J_JNUMBER"].Value.ToString(),
                                    JobNumber = (int)rstJob.Fields["J_JNUMBER"].Value,
                                    ComputerName = Environment.MachineName,
                                    Department = (int)rstJob.Fields["J_DEPT"].Value,
                                    JobType = (int)rstJob.Fields["J_JOBTYPE"].Value,
                                    Author = (int)rstJob.Fields["J_AUTHOR"].Value,
                                    Priority = (int)rstJob.Fields["J_PRIORITY"].Value == 0
                                                        ? JobPriority.Normal
                                                        : JobPriority.High,
                                    PreTypeReviewRequired = (bool)rstJob.Fields["J_PRREVIEW"].Value,                           
                                    PostTypeReviewRequired = (bool)rstJob.Fields["J_POREVIEW"].Value,
                                    UserField1 = rstJob.Fields["J_USER1"].Value.ToString(),
                                    UserField2 = rstJob.Fields["J_USER2"].Value.ToString(),
                                    UserField3 = rstJob.Fields["J_USER3"].Value.ToString(),
                                    UserField4 = rstJob.Fields["J_USER4"].Value.ToString(),
                                    UserField5 = rstJob.Fields["J_USER5"].Value.ToString(),
                                    Notes = rstJob.Fields["J_NOTES"].Value.ToString(),
                                    ReviewComplete = Convert.ToInt32(reviewComplete) != 0,
                                    DateCreated = createdDate,
                                    DateClosed = closedDate,
                                    ClientDate = currentDate,
                                    SpeechRecognitionStatus = (SpeechRecognitionStatus)((int)rstJob.Fields["J_SRSTATUS"].Value),
                                    SpeechRecognitionContext = rstJob.Fields["J_SRCONTEXT"].Value.ToString(),
                                    SpeechRecognitionUserId = rstJob.Fields["J_SRUSERID"].Value.ToString(),
                                    PreviousStatus = (JobStatus)((int)rstJob.Fields["J_STATUS"].Value),
                                    FileUploadFlag = 0,
                                    TypistOrGroupId = rstJob.Fields["J_TRANS"].Value.ToString(),
                                    RequiredBy = closeDate,
                                    Hidden = rstJob.Fields["J_DATA1"].Value.ToString(),
                                    SpeechKitGuid = rstJob.Fields["J_SPEECHKITGUID"].Value.ToString()
            };

            var uri = ConstructUri(UpdateJobFilename, parameters);
            using (var response = request.GetString(uri, parameters))
            {
                // The server's result value is handed back to the caller through the ref
                // parameter, whatever the error code.
                jobNumber = response.ResultValue;
                return response.ErrorCode;
            }
        }

        /// <summary>
        /// The upload import.
        /// </summary>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <param name="rsJob">
        /// The rs job.
        /// </param>
        /// <param name="success">
        /// The success.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int UploadImporterJob(
            string fileName,
            Recordset rsJob,
            ref string success)
        {
            var client = new DrabetiaWebClient();
            client.UseDefaultCredentials = true;
            // The file goes to the upload folder under the I_URL field of the recordset, while the
            // update request below still goes to ServerUrl.
            Uri address = new Uri(string.Format("{0}/FileUpload/{1}", (string)rsJob.Fields["I_URL"].Value, Path.GetFileName(fileName)));

            client.UploadFile(address, "PUT", fileName);
            var parameters = new ImportJobParameters
            {
                Author = rsJob.Fields["I_AUTHORID"].Value.ToString(),
                JobType = (int)rsJob.Fields["I_JOBTYPE"].Value,
                UploadReason = JobUploadReason.Import,
                PriorityJob = (int)rsJob.Fields["I_PRIORITY"].Value == 0 ? true : false,
                DateCreated = DateTime.Parse(rsJob.Fields["I_DATELASTMODIFIED"].Value.ToString()),
                SpeechRecognitionUserId = rsJob.Fields["I_SRUSERID"].Value.ToString(),
                SpeechRecognitionContext = rsJob.Fields["I_SRCONTEXT"].Value.ToString(),
                DefaultAuthorId = (int)rsJob.Fields["I_DEFAULTAUTHORID"].Value,
                DefaultJobType = (int)rsJob.Fields["I_DEFAULTJOBTYPE"].Value,
                PriorityAuthor = (int)rsJob.Fields["I_DEFAULTPRIORITY"].Value == 0 ? true : false,
                FileName = Path.GetFileName(fileName),
                SpeechRecognitionStatus = SpeechRecognitionStatus.wsVRNotApplicable,
                ComputerName = Environment.MachineName,
                ClientDate = DateTime.Parse(rsJob.Fields["I_CURRENTDATE"].Value.ToString()),
                KeyField = rsJob.Fields["I_KEYFIELD"].Value.ToString(),
                DefaultKeyField = rsJob.Fields["I_DEFAULTKEYFIELD"].Value.ToString(),
                FacilityId = (int)rsJob.Fields["I_FACILITYID"].Value,
                UserField1 = rsJob.Fields["I_USERFIELD1"].Value.ToString(),
                UserField2 = rsJob.Fields["I_USERFIELD2"].Value.ToString(),
                UserField3 = rsJob.Fields["I_USERFIELD3"].Value.ToString(),
                UserField4 = rsJob.Fields["I_USERFIELD4"].Value.ToString(),
                Notes = rsJob.Fields["I_NOTES"].Value.ToString(),
                Hidden = rsJob.Fields["I_HIDDEN"].Value.ToString(),
                IsConfidential = (int)rsJob.Fields["I_CONFIDENTIAL"].Value == 0 ? false : true,
            };

            var uri = ConstructUri(UpdateJobFilename, parameters);
            using (var response = request.GetString(uri, parameters))
            {
                success = response.ResultValue;
                return response.ErrorCode;
            }
        }

        /// <summary>
        /// The caller owns the returned response stream. The parameters are sent as given, because
        /// PrepareParameters is not called here.
        /// </summary>
        public async Task<Stream> DownloadFileAsync(GetFileParameters parameters)
        {
            var uri = ConstructUri(GetJobFilename, parameters);
            var dataProviderFileResult = await request.GetWebResponseAsync(uri, parameters);
            // A file the server does not have comes back as its error code (NoData when missing),
            // which the callers tell apart from other failures.
            if (dataProviderFileResult.ErrorCode != 0)
            {
                dataProviderFileResult.Dispose();
                throw new Drabetia.Dictation.Server.DataProvider.DataProviderException(dataProviderFileResult.ErrorCode);
            }
            var webResponse = dataProviderFileResult.ResultValue;
            return webResponse.GetResponseStream();
        }

        public async Task<Stream> DownloadAuthorFileAsync(string sourceFilename, string destFilename, string origDestFilename)
        {
            // The download goes to a temporary file first. The finally block then decides what
            // becomes of it, so origDestFilename is replaced only when some bytes arrived.
            var tempFilename = Path.GetTempFileName();
            try
            {
                var parameters = new GetFileParameters
                {
                    UserId = this.WsUserId,
                    Password = this.WsPassword,
                    UserType = this.UserType,
                    JobDownloadReason = JobDownloadReason.wsJobDownloadAnyFile,
                    SourceFileName = sourceFilename,
                    DestinationFileName = destFilename,
                    Parameter7 = false,
                    FirstTimeScriptsUser = true,
                };

                var uri = ConstructUri(GetJobFilename, parameters);
                using (var dataProviderFileResult = await request.GetWebResponseAsync(uri, parameters))
                {
                    var webResponse = dataProviderFileResult.ResultValue;
                    if (webResponse != null)
                    {
                        using (var downloadStream = webResponse.GetResponseStream())
                        {
                            using (FileStream localSaveStream = new FileStream(tempFilename, FileMode.Create, System.IO.FileAccess.ReadWrite, FileShare.Read))
                            {
                                var memoryStream = new MemoryStream();
                                await downloadStream.CopyToAsync(memoryStream);
                                memoryStream.Position = 0;
                                await memoryStream.CopyToAsync(localSaveStream);
                                memoryStream.Position = 0;
                                return memoryStream;
                            }
                        }
                    }
                    // A request that produced no web response yields null.
                    return null;
                }
            }
            finally
            {
                if (File.Exists(tempFilename))
                {
                    var fileInfo = new FileInfo(tempFilename);
                    // An empty temporary file is deleted and the destination is left untouched.
                    if (fileInfo.Length == 0)
                    {
                        File.Delete(tempFilename);
                    }
                    else
                    {
                        try
                        {
                            // The existing destination is deleted first because File.Move does not
                            // overwrite. If the delete or the move fails, the error is swallowed
                            // and the temporary file stays where it is.
                            if (File.Exists(origDestFilename))
                            {
                                File.Delete(origDestFilename);
                            }
                            File.Move(tempFilename, origDestFilename);
                        }
                        catch
                        {
                            //ignore
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Downloads every embedded file of a job into FilePath and reports byte-based progress.
        /// Returns the final progress, or null when the job is already downloading or the call is
        /// cancelled.
        /// </summary>
        public async Task<JobDownloadProgress> DownloadJobAsync(int jobNumber, JobDownloadReason downloadReason, IProgress<JobDownloadProgress> progressHandler, CancellationToken cancel)
        {
            // This guards against a second download of the same job while one is already running.
            // The duplicate returns null before the try, so its finally does not remove the entry
            // held by the running download. The list is not locked, so the guard relies on calls
            // arriving on one thread.
            if (currentJobDownloads.Contains(jobNumber))
            {
                return null;
            }
            currentJobDownloads.Add(jobNumber); // remember new add
            try
            {
                // The no-cache manager reason is sent to the server as the author-manager reason.
                // The remap happens before the parameters are built so the server never receives
                // the no-cache value.
                if (downloadReason == JobDownloadReason.wsJobDownloadAnyFileNoCache) 
                    downloadReason = JobDownloadReason.wsJobDownloadForReview;
                var parameters = new GetJobParameters
                {
                    UserId = this.WsUserId,
                    Password = this.WsPassword,
                    UserType = this.UserType,
                    DownloadReason = downloadReason,
                    JobNumber = jobNumber
                };

                var progress = new JobDownloadProgress
                {
                    JobNumber = jobNumber,
                };

                // Cancellation is checked only between steps: before the request, after the
                // response arrives, and before each file. It is not checked inside a file. A
                // cancelled call returns null rather than throwing, and files already written are
                // kept.
                if (cancel.IsCancellationRequested)
                {
                    return null;
                }

                // The same progress instance is reported every time and then changed in place, so
                // a handler that keeps the reference sees later values. The first report has
                // Percent at its default value.
                progressHandler.Report(progress);

                var uri = ConstructUri(GetJobFilename, parameters);
                using (var response = await request.GetWebResponseAsync(uri, parameters))
                {
                    if (cancel.IsCancellationRequested)
                    {
                        return null;
                    }
                    progress.ErrorCode = response.ErrorCode;
                    // success and 0 files means nothing to download from tsk jobs folder
                    if (response.ResultCode == ServiceResultCode.Success)
                    {
                        progress.Percent = 100;
                        progressHandler.Report(progress);
                        return progress;
                    }
                    var webResponse = response.ResultValue;

                    // The file list and lengths come from the response headers. The body is one
                    // stream that holds all files one after another.
                    IList<VoxEmbeddedFile> files = VoxEmbeddedFile.Parse(webResponse.Headers);
                    int totalLength = files.Sum(x => x.FileLength);
                    int percentCompleteFully = 0;
                    int read = 0;
                    using (var stream = webResponse.GetResponseStream())
                    {
                        if (stream == null)
                        {
                            throw new WebException("Couldn't get response stream!");
                        }
                        foreach (var file in files)
                        {
                            if (cancel.IsCancellationRequested)
                            {
                                return null;
                            }
                            // The local name is the job number padded to eight digits plus the
                            // extension from the response, e.g. job 1234 with extension "wav"
                            // gives "00001234.wav". The check below rejects an extension with a
                            // path separator or any other invalid character before a file is
                            // created, so the file is written directly under FilePath.
                            var localName = string.Format("{0:D8}.{1}", jobNumber, file.Extension);
                            if (localName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                            {
                                throw new WebException("Invalid file extension in response: " + file.Extension);
                            }
                            var localFilename = Path.Combine(this.FilePath, localName);
                            try
                            {
                                using (FileStream localSaveStream = new FileStream(localFilename, FileMode.Create, System.IO.FileAccess.ReadWrite, FileShare.Read))
                                {
                                    // FileStartLocation is an absolute offset in the response
                                    // stream, while read counts every byte consumed so far,
                                    // including bytes skipped. Any gap between the end of the
                                    // previous file and the start of this one is skipped so the
                                    // two stay in step. The stream is never rewound, so files must
                                    // be listed in ascending start order.
                                    if (read < file.FileStartLocation)
                                    {
                                        int toSkip = file.FileStartLocation - read;
                                        stream.Skip(toSkip);
                                        read += toSkip;
                                    }
                                    int curread = 0;
                                    byte[] buffer = new byte[this.BufferSize];
                                    int against;
                                    // Each read asks for at most the bytes left in this file, so
                                    // it never consumes the next file's data. For example, with an
                                    // 81920-byte buffer and 100000 bytes in the file, the reads
                                    // are 81920 and then 18080. If BufferSize is 0 or less, no
                                    // data is read, and any non-empty file fails the length check
                                    // below.
                                    // The loop stops once the file is complete, without a read of
                                    // 0 bytes, which some response streams take for the end of
                                    // the body.
                                    while (curread < file.FileLength && (against = stream.Read(buffer, 0, Math.Min(buffer.Length, file.FileLength - curread))) != 0)
                                    {
                                        read += against;
                                        curread += against;
                                        percentCompleteFully += against;
                                        localSaveStream.Write(buffer, 0, against);
                                        // Percent is the share of bytes written across all files,
                                        // not within the current file. The multiply is done in
                                        // long because an int product overflows past about 21 MB.
                                        // For example, 30,000,000 bytes done of 40,000,000 gives
                                        // 100 * 30,000,000 = 3,000,000,000, which is over
                                        // int.MaxValue, and the result is 75. A file of length
                                        // zero never gets here, because Read with a count of 0
                                        // returns 0 and ends the loop, so totalLength is never
                                        // divided into while it is 0.
                                        progress.Percent = (int)(100L * percentCompleteFully / totalLength);
                                        progressHandler.Report(progress);
                                    }
                                    // A stream that ends early leaves curread short. Throwing here
                                    // sends control to the catch below, so a truncated file is
                                    // never left looking complete.
                                    if (curread < file.FileLength)
                                    {
                                        throw new Exception(
                                                "Premature end of file or could not read stream.  At " + curread +
                                                " of " + file.FileLength +
                                                " in " + file.Extension);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // Only the file being written when the error occurred is removed.
                                // Files finished earlier in this call stay on disk. A failed
                                // delete is traced and the original exception is still rethrown.
                                if (File.Exists(localFilename))
                                {
                                    try
                                    {
                                        File.Delete(localFilename);
                                    }
                                    catch (Exception deleteException)
                                    {
                                        Trace.TraceWarning("Couldn't delete partially downloaded file " + localFilename + ": ", deleteException);
                                    }
                                }
                                throw;
                            }
                        }
                        progress.Percent = 100;
                        progressHandler.Report(progress);
                    }
                }
                return progress;
            }
            finally
            {
                // Runs on every exit from the try, including cancellation, exceptions and the
                // early success return, so the job can be downloaded again afterwards.
                currentJobDownloads.Remove(jobNumber);
            }
        }

        public IDataProviderResult<SafeRecordset> GetRecordset<TParameters>(TParameters parameters)
            where TParameters : DataProviderParameters
        {
            // Binds to the DataProviderParameters overload, so only credentials and user type are
            // filled in.
            PrepareParameters(parameters);
            return request.GetRecordset(ConstructUri(GetDataFilename), parameters);
        }

        public async Task<IDataProviderResult<SafeRecordset>> GetRecordsetAsync(RecordsetType recordsetType)
        {
            var parameters = new GetDataParameters
            {
                RecordsetType = recordsetType
            };
            // The static type is GetDataParameters here, so this call also sets DataFormat to
            // ADODB.
            PrepareParameters(parameters);

            return await request.GetRecordsetAsync(ConstructUri(GetDataFilename), parameters);
        }

        public async Task<IDataProviderResult<SafeRecordset>> GetRecordsetAsync<TParameters>(TParameters parameters)
            where TParameters : DataProviderParameters
        {
            PrepareParameters(parameters);

            return await request.GetRecordsetAsync(ConstructUri(GetDataFilename), parameters);
        }
        /// <summary>
        /// The update password.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="newPassword">
        /// The new password.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int UpdatePassword(int context, string newPassword)
        {
            var parameters = new PasswordParameters
            {
                NewPassword = newPassword,
                UpdateType = UpdateType.wsUpdatePassword
            };

            return InnerUpdateData(parameters);
        }

        /// <summary>
        /// The allocate to a typist and group.
        /// </summary>
        /// <param name="jobNumber">
        /// The job number.
        /// </param>
        /// <param name="typistId">
        /// The typist id.
        /// </param>
        /// <param name="groupId">
        /// The group id.
        /// </param>
        /// <param name="ignoreChecks">
        /// The ignore checks.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int AllocateToATypistAndGroup(int jobNumber, int typistId, int groupId, bool ignoreChecks = false)
        {
            // Assigns a typist and a group in one update, unlike AllocateToAGroupCheck, which
            // encodes the group as a negative typist id.
            var parameters = new AllocateToTypistAndGroupParameters
            {
                IgnoreChecks = ignoreChecks,
                JobNumber = jobNumber,
                NewTypist = typistId,
                TypistGroup = groupId,
                UpdateType = UpdateType.wsUpdateAllocateToTypistAndGroup
            };

            return InnerUpdateData(parameters);
        }

        /// <summary>
        /// The allocate to a typist check.
        /// </summary>
        /// <param name="jobNumber">
        /// The job number.
        /// </param>
        /// <param name="typistId">
        /// The typist id.
        /// </param>
        /// <param name="ignoreChecks">
        /// The ignore checks.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int AllocateToATypistCheck(int jobNumber, int typistId, bool ignoreChecks = false)
        {
            // The same update type as AllocateToATypist, without setting IsRetypeRequest, so the
            // server gets that property's default value.
            var dataParameters = new AllocateToTypistParameters
            {
                IgnoreChecks = ignoreChecks,
                JobNumber = jobNumber,
                NewTypist = typistId,
                UpdateType = UpdateType.wsUpdateAllocateToTypist
            };

            return InnerUpdateData(dataParameters);
        }

        /// <summary>
        /// The allocate to a group check.
        /// </summary>
        /// <param name="jobNumber">
        /// The job number.
        /// </param>
        /// <param name="groupId">
        /// The group id.
        /// </param>
        /// <param name="ignoreChecks">
        /// The ignore checks.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int AllocateToAGroupCheck(int jobNumber, int groupId, bool ignoreChecks = false)
        {
            // A group is sent as a negative typist id. Group 5 becomes -5, -5 stays -5, and 0
            // stays 0.
            int newTypist = groupId < 0 ? groupId : -groupId;
            var dataParameters = new AllocateToTypistParameters
            {
                IgnoreChecks = ignoreChecks,
                JobNumber = jobNumber,
                NewTypist = newTypist,
                UpdateType = UpdateType.wsUpdateAllocateToTypist
            };

            return InnerUpdateData(dataParameters);
        }

        /// <summary>
        /// Same request as AllocateToATypist.
        /// </summary>
        public int AllocateToATypistWithRetypeFlag(int jobNumber, int targetTypistId, bool ignoreChecks, bool isRetypeRequest)
        {
            var dataParameters = new AllocateToTypistParameters
            {
                IgnoreChecks = ignoreChecks,
                JobNumber = jobNumber,
                NewTypist = targetTypistId,
                IsRetypeRequest = isRetypeRequest,
                UpdateType = UpdateType.wsUpdateAllocateToTypist
            };

            return InnerUpdateData(dataParameters);
        }

        /// <summary>
        /// The create query string.
        /// </summary>
        /// <param name="parameters">
        /// The params.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        internal static string CreateQueryString(IList<object> parameters)
        {
            // A null or empty list gives an empty string, not a lone separator.
            if (parameters == null)
            {
                return string.Empty;
            }

            var numParams = parameters.Count;

            if (numParams == 0)
            {
                return string.Empty;
            }

            var stringBuilder = new StringBuilder();

            for (var i = 0; i < numParams; i++)
            {
                if (i > 0)
                {
                    stringBuilder.Append("&");
                }

                // Parameters are numbered from 1 in list order, so their positions matter. A null
                // value still emits its key with an empty value to keep later numbers in place.
                // For example, [7, null, an enum member with value 2] gives
                // "parm1=7&parm2=&parm3=2".
                stringBuilder.Append("parm").Append(i + 1).Append("=");

                var parm = parameters[i];

                if (parm != null)
                {
                    if (parm.GetType().IsEnum)
                    {
                        // Unboxing to int succeeds only for enums whose underlying type is int;
                        // any other underlying type throws InvalidCastException.
                        stringBuilder.Append((int)parm);
                    }
                    else
                    {
                        stringBuilder.Append(parm);
                    }
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// The construct request URL.
        /// </summary>
        /// <param name="pageName">
        /// The page name.
        /// </param>
        /// <param name="parameterList">
        /// The params.
        /// </param>
        /// <returns>
        /// The <see cref="Uri"/>.
        /// </returns>
        internal Uri ConstructUri(string pageName, params object[] parameterList)
        {
            if (this.ServerUrl == null)
            {
                throw new ServerUrlException("The server url is <null>! Please set it before sending a request.");
            }

            // A whitespace-only URL is rejected the same way as an empty one.
            if (this.ServerUrl.Trim().Length == 0)
            {
                throw new ServerUrlException("The server url is empty! Please set it before sending a request.");
            }

            this.ServerUrl = this.ServerUrl.TrimEnd('/');
                
            return new Uri(string.Format("{0}/{1}", this.ServerUrl, pageName, parameterList));
        }

        /// <summary>
        /// On response complete.
        /// </summary>
        /// <param name="state">
        /// The state.
        /// </param>
        private void OnResponseComplete(DataProviderRequestState state)
        {
            // Status is set before the event is raised so handlers see the completed state.
            state.Status = WsInetStatus.TransferComplete;

            this.OnProgress(
                state.Context,
                (int)WsInetStatus.TransferComplete,
                (int)state.Response.StatusCode,
                state.ErrorCode,
                state.Win32Error,
                state.ErrorMessage);
        }

        /// <summary>
        /// The on progress.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="progressType">
        /// The progress type.
        /// </param>
        /// <param name="serverStatus">
        /// The server status.
        /// </param>
        /// <param name="wsError">
        /// The ws error.
        /// </param>
        /// <param name="dllError">
        /// The dll error.
        /// </param>
        /// <param name="extraData">
        /// The extra data.
        /// </param>
        private void OnProgress(int context, int progressType, int serverStatus, int wsError, int dllError, string extraData)
        {
            // The event is raised on the caller's thread. With no subscribers nothing happens.
            if (this.Progress != null)
            {
                this.Progress(context, progressType, serverStatus, wsError, dllError, extraData);
            }
        }

        /// <summary>
        /// The on response progress.
        /// </summary>
        /// <param name="state">
        /// The state.
        /// </param>
        private void OnResponseProgress(DataProviderRequestState state)
        {
            // Forwards the current transfer status and HTTP status code of the request state to
            // Progress subscribers.
            this.OnProgress(
                state.Context,
                (int)state.Status,
                (int)state.Response.StatusCode,
                state.ErrorCode,
                state.Win32Error,
                state.ErrorMessage);
        }
    }
}
