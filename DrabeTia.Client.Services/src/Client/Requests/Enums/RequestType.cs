using System.Collections.Generic;
using System.Linq;

namespace Drabetia.Client.Requests.Enums
{
    /// <summary>
    /// Kinds of request sent to the data provider; the members carry no explicit values, so
    /// reordering or inserting one changes the numbers of all that follow.
    /// </summary>
    public enum RequestType
    {
        RequestDownloadJob,             // Download Job Macro & Attachment
        RequestRejectJob,               // Reject Job
        RequestJobOnHold,               // Toggle Job On Hold, Off Hold, High Priority , Normal priority        
        RequestAllocateToATypist,       // Allocate Job to a Typist 
        RequestGetPersonalQueue,        // Get Jobs from the Typist's Personal Queue
        RequestGetGeneralQueue,         // Get From the General Queue
        RequestGetTypistsForAJob,       // Get list of "until"/"eligible" type sts
        RequestCompleteTyping,          // Mark A job As Complete
        RequestUploadFile,              // Upload a Transcript
        RequestSetSecurityCode,         // Set Security Code
        RequestUploadJob,               // Upload Job   ( Dictations using Voice Manager/Workflow Manager)
        RequestGetDepartments,          // Get Departments
        RequestGetJobTypes,             // Get Job types
        RequestGetJobStatus,            // Get Job Status Stats for Author/Typist        
        RequestGetReviewList,           // Get Waiting Review List for Author + No of waiting jobs(on Work flow manager)
        RequestGetDeptJobTypes,         // Get Departemnt + Jow combinations
        RequestLogoff,                  // Logoff and kill all active server connections
        RequestUpdateTypistLog,         // Update Typist Log
        RequestJobDetailsByTypist,
        RequestReviewCompleted,         // Update the client when a transcript review is complete
        RequestNextJob,                 // Use the client job queue list from the server
        RequestDownloadFile,            // Download a Transcript
        RequestGetTypistList,           // Used by Author manager to show Typist lists
        RequestCompleteJob,             // Complete Job
        RequestGetJobStatusAll,         // Get Job status for past N days for all of Author/Typist
        RequestClientLicense,           // Request a client license
        /// <summary>
        /// This and later members are marked by their web service revision, so new kinds go at the
        /// end.
        /// </summary>
        RequestJobRecordset,            // WS10 - Get a Job as an ADO recordset instead of downloading as a Workflow Manger Zipped file and extracting it locally
        RequestSpeechRecognition,       // WS11 - Get a Speech Recognition as an ADO recordset instead of downloading as an ADO recordset instead of Downloading a  downloadeding as e dictation file - Jan 2013
        RequestUpdateHidden,            // WS11 - Move Job to Hidden - Update Job Outsider = 'C', Hidden = 'Y' on careate HJob
        RequestGetAuthorList,           // WS12 - Get Author list from new DLL - so we don't have to re-compile the Web Services
        RequestPasswordHistory,         // WS13 - Check password history
        RequestUpdateTypistGroup,       // WS14 - Add typist to a group
        RequestSendEmail,               // WS15 - Send email
        RequestAllocateToATypistAndGroup, // WS16 - Allocate to a typist in a group
        RequestPreTypeCheck,            // WS17 - Get a Job as an ADO recordset so check interesting parts for problems - no pages, no macro, no job data, no data in user fields
        RequestDownloadUpgradesFile      // WS18 - Download a software upgrade
    }
}
