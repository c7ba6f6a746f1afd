/*
 * Keeps the state of one dictation job for an author and walks the author through its prompts in
 * the order department, job type, user fields, main dictation. The author settings and the typist,
 * department, job type and department-to-job-type recordsets are handed in through properties, and
 * the lookups only succeed once those are set and open. StartNewJob or StartExistingJob opens a
 * job, NextSection and PreviousSection move the current section and the current user field index,
 * and CloseCurrentJob returns to the no-job mode. Setting Department filters the job type
 * recordset to that department, and setting Jobtype rebuilds the user fields from the job type
 * row's ten slots. While no job is open, most getters hide the stored values and give empty, zero
 * or false instead.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using ADODB;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UpgradeHelpers.VB6.Utils;
using Drabetia.Dictation.Core.Globalization;

namespace Drabetia.Dictation.Client.Client2
{
    /// <summary>
    /// Job values are never read from storage by LoadSettings; they arrive through StartNewJob,
    /// StartExistingJob and the property setters.
    /// </summary>
    public class clswsiAuthorCurrentJob : UserSettingsBase
    {
        private const string NO_TYPIST_SELECTED = "";

        /// <summary>
        /// Author defaults and permissions read by StartNewJob, the section navigation and the
        /// speech and directory properties. Initialize sets it to null, so AuthorSettings must be
        /// assigned after construction before any of those members run, or they throw a
        /// NullReferenceException.
        /// </summary>
        private clswsiAuthorSettings m_objAuthorSettings;

        /// <summary>
        /// wsiModeNone means no job is open. Many getters test this field and then return empty,
        /// zero or false instead of the stored value, so those values stay hidden but are not
        /// cleared.
        /// </summary>
        private enumWsiJobMode m_lngJobMode;

        /// <summary>
        /// The section the author is on. NextSection and PreviousSection move it, and it decides
        /// what CurrentSectionValue, CurrentSectionPrompt and the CurrentUserField members read or
        /// write.
        /// </summary>
        private enumWsiJobSection m_enumCurrentSection;

        /// <summary>
        /// User fields of the current job type in slot order. The keys are fresh GUIDs, so every
        /// lookup goes by position, using the one-based index minus one.
        /// </summary>
        private OrderedDictionary m_colUserFields;

        private bool m_blnRecordingDone;

        private bool m_blnPreTypeReview;

        private bool m_blnPostTypeReview;

        private bool m_blnAllowedToChangeJobWhileReviewing;

        private bool m_blnChangedUserfieldData;

        private bool m_blnAllowedToDeleteJobWhileReviewing;

        /// <summary>
        /// One-based index into m_colUserFields of the field being prompted. 0 means no field is
        /// current, as on the department or job type prompts.
        /// </summary>
        private int m_lngCurrentUserField;

        private int m_lngJobNumber;

        private int m_lngAuthor;

        private int m_lngDepartment;

        private int m_lngJobType;

        /// <summary>
        /// One-based collection index of the field named by the job type's jt_reviewf column, or 0
        /// when there is none. LoadUserFields sets it, and KeyUserField and KeyUserFieldPrompt read
        /// it.
        /// </summary>
        private int m_lngUserFieldReviewKey;

        private int m_lngJobLength;

        private int m_lngPriority;

        private int m_lngSRStatus;

        /// <summary>
        /// Kept as a number and exposed as text through the Attachments property.
        /// </summary>
        private int m_lngAttachments;

        /// <summary>
        /// Kept as a number and exposed as text through the Password property.
        /// </summary>
        private int m_lngPassword;

        /// <summary>
        /// Typist list searched by FindTypistRecord. The row a search leaves current is the row
        /// TypistId reads the name from.
        /// </summary>
        private Recordset m_rsTypist;

        /// <summary>
        /// Job type list searched by FindJobTypeRecord and narrowed by FilterJobTypes through its
        /// Filter. The description, user field columns and recognition context are read from its
        /// current row.
        /// </summary>
        private Recordset m_rsJobType;

        /// <summary>
        /// Department list searched by FindDepartmentRecord. The Department setter reads d_desc
        /// from the row it finds.
        /// </summary>
        private Recordset m_rsDepartment;

        /// <summary>
        /// Links each department (dt_deptid) to its job types (DT_JOBTYPE). FilterJobTypes filters
        /// it to one department and turns the rows it finds into a filter for m_rsJobType.
        /// </summary>
        private Recordset m_rsDeptJobTypes;

        private DateTime m_dateCreated;

        private DateTime m_dtRequiredByDate;

        private string m_strDepartmentDescription;

        private string m_strJobTypeDescription;

        private string m_strJobNotes;

        private string m_strSRUserId;

        private string m_strSRContext;

        private string m_strTypistId;

        private string m_strTypistName;

        private string m_strRequiredBy;

        private string m_strSRText;

        private string m_strSRTextRTF;

        /// <summary>
        /// StartNewJob clears it, and StartExistingJob loads it from the J_DATA1 column.
        /// </summary>
        private string m_strJobHidden;

        private string m_strSpeechKitGuid;

        /// <summary>
        /// Write-only. Every member that reads m_objAuthorSettings needs this to be set first.
        /// </summary>
        public clswsiAuthorSettings AuthorSettings
        {
            set
            {
                m_objAuthorSettings = value;
            }
        }

        /// <summary>
        /// Returns the value of the user field at one-based index vData. Indexes outside 1 to Count
        /// and voice fields (type 3) give an empty string. Unlike GetUserfield, this does not check
        /// whether a job is open.
        /// </summary>
        public string JobUserField(int vData)
        {
            string result = string.Empty;
            clswsiJobUserField clswsiJobUserField = null;
            if (vData > 0 && vData <= m_colUserFields.Count && m_colUserFields.Count > 0)
            {
                clswsiJobUserField = (clswsiJobUserField)m_colUserFields[vData - 1];
                // Types 1 and 2 are the text and alpha fields that LoadUserFields builds from the
                // T and A slot codes. Only those fields carry a value.
                if (clswsiJobUserField.UserFieldType == 2 || clswsiJobUserField.UserFieldType == 1)
                {
                    result = Conversions.ToString(modGeneralFunctions.GetSafeString(clswsiJobUserField.AlphaNumericFieldValue));
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the value only into a text or alpha field at one-based index vData. Voice fields
        /// and out-of-range indexes are ignored without error. It does not depend on the current
        /// section and does not touch ChangedUserfieldData.
        /// </summary>
        public void JobUserField(int vData, string value)
        {
            clswsiJobUserField clswsiJobUserField = null;
            if (vData > 0 && vData <= m_colUserFields.Count && m_colUserFields.Count > 0)
            {
                clswsiJobUserField = (clswsiJobUserField)m_colUserFields[vData - 1];
                if (clswsiJobUserField.UserFieldType == 2 || clswsiJobUserField.UserFieldType == 1)
                {
                    clswsiJobUserField.AlphaNumericFieldValue = value;
                }
            }
        }

        /// <summary>
        /// StartNewJob and LoadUserFields set it to 0. StartExistingJob loads it from J_SRSTATUS
        /// after the fields are loaded.
        /// </summary>
        public int SRStatus
        {
            get
            {
                return m_lngSRStatus;
            }
            set
            {
                m_lngSRStatus = value;
            }
        }

        /// <summary>
        /// These speech engine and directory values are read from the author settings on every call
        /// and are not copied into the job.
        /// </summary>
        public bool UseLocalSREngine => m_objAuthorSettings.UseLocalSREngine;

        public string SREngine => Conversions.ToString(m_objAuthorSettings.SREngine);

        /// <summary>
        /// StartNewJob clears it. Nothing else in this class writes it.
        /// </summary>
        public string SRUserId
        {
            get
            {
                return m_strSRUserId;
            }
            set
            {
                m_strSRUserId = value;
            }
        }

        /// <summary>
        /// LoadUserFields overwrites it with the job type's JT_CONTEXT column, so any change of job
        /// type replaces a context set here.
        /// </summary>
        public string SRContext
        {
            get
            {
                return m_strSRContext;
            }
            set
            {
                m_strSRContext = value;
            }
        }

        public string UserWorkingDirectory => Conversions.ToString(m_objAuthorSettings.UserWorkingDirectory);

        /// <summary>
        /// Author id of the open job as text. StartNewJob copies the settings' user id, while
        /// StartExistingJob takes J_AUTHOR from the row, so the two can differ when another
        /// author's job is opened.
        /// </summary>
        public string UserId => Conversions.ToString(m_lngAuthor);

        /// <summary>
        /// Replaces the job type recordset through MemoryHelper.ReleaseAndCleanObject, passing the
        /// previous one in. The columns read from it are jt_id, jt_desc, jt_utype0 to jt_utype9,
        /// jt_udesc, jt_umask and jt_ulen with the same suffixes, jt_reviewf and JT_CONTEXT.
        /// </summary>
        public Recordset JobTypeRecordset
        {
            set
            {
                m_rsJobType = MemoryHelper.ReleaseAndCleanObject<ADODB.Recordset>(m_rsJobType, value);
            }
        }

        /// <summary>
        /// Replaces the department recordset the same way. Lookups use d_id, and the description
        /// comes from d_desc.
        /// </summary>
        public Recordset DepartmentRecordset
        {
            set
            {
                m_rsDepartment = MemoryHelper.ReleaseAndCleanObject<ADODB.Recordset>(m_rsDepartment, value);
            }
        }

        /// <summary>
        /// Replaces the department-to-job-type recordset the same way. It is only used by
        /// FilterJobTypes, which needs dt_deptid and DT_JOBTYPE.
        /// </summary>
        public Recordset DeptJobTypesRecordset
        {
            set
            {
                m_rsDeptJobTypes = MemoryHelper.ReleaseAndCleanObject<ADODB.Recordset>(m_rsDeptJobTypes, value);
            }
        }

        /// <summary>
        /// Exposes the raw mode, so callers can tell a new, opened or reviewed job from no job at
        /// all.
        /// </summary>
        public enumWsiJobMode Mode => m_lngJobMode;

        /// <summary>
        /// StartNewJob and StartExistingJob reset it to false, and this setter is the only way it
        /// becomes true.
        /// </summary>
        public bool ChangedUserfieldData
        {
            get
            {
                return m_blnChangedUserfieldData;
            }
            set
            {
                if (m_blnChangedUserfieldData != value)
                {
                    m_blnChangedUserfieldData = value;
                }
            }
        }

        /// <summary>
        /// Stored for callers only. No member of this class reads it.
        /// </summary>
        public bool AllowedToDeleteJobWhileReviewing
        {
            get
            {
                return m_blnAllowedToDeleteJobWhileReviewing;
            }
            set
            {
                if (m_blnAllowedToDeleteJobWhileReviewing != value)
                {
                    m_blnAllowedToDeleteJobWhileReviewing = value;
                }
            }
        }

        /// <summary>
        /// Stored for callers only. No member of this class reads it.
        /// </summary>
        public bool AllowedToChangeJobWhileReviewing
        {
            get
            {
                return m_blnAllowedToChangeJobWhileReviewing;
            }
            set
            {
                if (m_blnAllowedToChangeJobWhileReviewing != value)
                {
                    m_blnAllowedToChangeJobWhileReviewing = value;
                }
            }
        }

        /// <summary>
        /// Gives the entry for the current section as text: the department or job type id as a
        /// number, or the value of the current text or alpha field. Voice and main dictation
        /// sections give an empty string.
        /// </summary>
        public string CurrentSectionValue
        {
            get
            {
                string result = string.Empty;
                // While no job is open, every job value reads as empty or zero. The same holds for
                // the getters below that check m_lngJobMode.
                if (m_lngJobMode != 0)
                {
                    switch (m_enumCurrentSection)
                    {
                        case enumWsiJobSection.wsiSectionDepartment:
                            result = Conversions.ToString(Department);
                            break;
                        case enumWsiJobSection.wsiSectionJobtype:
                            result = Conversions.ToString(Jobtype);
                            break;
                        case enumWsiJobSection.wsiSectionUserFieldNumeric:
                        case enumWsiJobSection.wsiSectionUserFieldAlpha:
                            result = CurrentUserField;
                            break;
                        default:
                            result = "";
                            break;
                    }
                }
                return result;
            }
            // Unlike the getter, the setter does not check the job mode, and in voice, main
            // dictation or no section it does nothing.
            set
            {
                switch (m_enumCurrentSection)
                {
                    case enumWsiJobSection.wsiSectionDepartment:
                        // Conversion.Val reads leading digits and returns 0 for text it cannot
                        // parse. The Department and Jobtype setters ignore any value they cannot
                        // find, so a bad entry changes nothing.
                        Department = modGeneralFunctions.GetSafeInteger(Conversion.Val(value));
                        break;
                    case enumWsiJobSection.wsiSectionJobtype:
                        Jobtype = modGeneralFunctions.GetSafeInteger(Conversion.Val(value));
                        break;
                    case enumWsiJobSection.wsiSectionUserFieldNumeric:
                    case enumWsiJobSection.wsiSectionUserFieldAlpha:
                        // The CurrentUserField setter checks the section and index again, so an
                        // index out of range drops the value.
                        CurrentUserField = value;
                        break;
                }
               
            }
        }

        /// <summary>
        /// In review mode, the department, job type and main dictation prompts use different
        /// resource strings. The user field sections show the field's own prompt from the job type
        /// row. Any other section gives an empty string.
        /// </summary>
        public string CurrentSectionPrompt
        {
            get
            {
                string result = string.Empty;
                if (m_lngJobMode != 0)
                {
                    switch (m_enumCurrentSection)
                    {
                        case enumWsiJobSection.wsiSectionDepartment:
                            if (m_lngJobMode == enumWsiJobMode.wsiReviewJob)
                            {
                                result = Conversions.ToString(m_objResource.GetResourceString(130));
                            }
                            else
                            {
                                result = Conversions.ToString(m_objResource.GetResourceString(2303));
                            }
                            break;
                        case enumWsiJobSection.wsiSectionJobtype:
                            if (m_lngJobMode == enumWsiJobMode.wsiReviewJob)
                            {
                                result = Conversions.ToString(m_objResource.GetResourceString(129));
                            }
                            else
                            {
                                result = Conversions.ToString(m_objResource.GetResourceString(2304));
                            }
                            break;
                        case enumWsiJobSection.wsiSectionUserFieldNumeric:
                        case enumWsiJobSection.wsiSectionUserFieldAlpha:
                        case enumWsiJobSection.wsiSectionUserFieldVoice:
                            result = CurrentUserFieldPrompt;
                            break;
                        case enumWsiJobSection.wsiSectionMainDictation:
                            if (m_lngJobMode == enumWsiJobMode.wsiReviewJob)
                            {
                                result = Conversions.ToString(m_objResource.GetResourceString(2305));
                            }
                            else
                            {
                                result = Conversions.ToString(m_objResource.GetResourceString(2306));
                            }
                            break;
                    }
                }
                return result;
            }
        }

        public enumWsiJobSection CurrentSectionType => m_enumCurrentSection;

        /// <summary>
        /// StartNewJob, StartExistingJob and CloseCurrentJob all reset it to false. Only the setter
        /// raises it.
        /// </summary>
        public bool RecordingDone
        {
            get
            {
                return m_blnRecordingDone;
            }
            set
            {
                m_blnRecordingDone = value;
            }
        }

        /// <summary>
        /// Reads 0 while no job is open, even though the stored number is kept.
        /// </summary>
        public int JobNumber
        {
            get
            {
                if (m_lngJobMode != 0)
                {
                    return m_lngJobNumber;
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns the raw type code of the field at one-based vData: 1 for a T slot, 2 for an A
        /// slot, 3 for a V slot, or 0 when the index is out of range. It does not check the job
        /// mode.
        /// </summary>
        public int GetUserfieldtype(int vData)
        {
            int result = 0;
            clswsiJobUserField clswsiJobUserField = null;
            result = 0;
            if (vData > 0 && vData <= m_colUserFields.Count && m_colUserFields.Count > 0)
            {
                clswsiJobUserField = (clswsiJobUserField)m_colUserFields[vData - 1];
                result = modGeneralFunctions.GetSafeInteger(clswsiJobUserField.UserFieldType);
                clswsiJobUserField = null;
            }
            return result;
        }

        /// <summary>
        /// Returns the maximum length of the text or alpha field at one-based vData. Voice fields
        /// and indexes out of range give 0.
        /// </summary>
        public int GetUserfieldalphanumericfieldmaxlength(int vData)
        {
            int result = 0;
            clswsiJobUserField clswsiJobUserField = null;
            if (vData > 0 && vData <= m_colUserFields.Count && m_colUserFields.Count > 0)
            {
                clswsiJobUserField = (clswsiJobUserField)m_colUserFields[vData - 1];
                if (clswsiJobUserField.UserFieldType == 2 || clswsiJobUserField.UserFieldType == 1)
                {
                    result = modGeneralFunctions.GetSafeInteger(clswsiJobUserField.AlphaNumericFieldMaxLength);
                }
                clswsiJobUserField = null;
            }
            return result;
        }

        /// <summary>
        /// StartExistingJob loads it from J_STDATE. Until then it holds the OLE Automation base
        /// date set by the constructor.
        /// </summary>
        public DateTime RequiredByDate
        {
            get
            {
                return m_dtRequiredByDate;
            }
            set
            {
                m_dtRequiredByDate = value;
            }
        }

        /// <summary>
        /// Stored for callers only. Neither start method sets it.
        /// </summary>
        public string RequiredBy
        {
            get
            {
                return m_strRequiredBy;
            }
            set
            {
                m_strRequiredBy = value;
            }
        }

        /// <summary>
        /// Read back as the stored integer. The setter parses with double.Parse under the current
        /// culture, so "3" stores 3, while text that does not parse throws a FormatException.
        /// StartExistingJob passes "0" for an empty column to avoid that.
        /// </summary>
        public string Attachments
        {
            get
            {
                return Conversions.ToString(m_lngAttachments);
            }
            set
            {
                m_lngAttachments = modGeneralFunctions.GetSafeInteger(double.Parse(value));
            }
        }

        /// <summary>
        /// Uses the same numeric round trip as Attachments. The value is kept as an int, so the
        /// text read back never has leading zeros.
        /// </summary>
        public string Password
        {
            get
            {
                return Conversions.ToString(m_lngPassword);
            }
            set
            {
                m_lngPassword = modGeneralFunctions.GetSafeInteger(double.Parse(value));
            }
        }

        /// <summary>
        /// The setter looks the id up straight away. An empty id clears the name. A found id takes
        /// its name from the row FindTypistRecord left current. An unknown id clears both the id
        /// and the name, so the stored id is always empty or one that was found.
        /// </summary>
        public string TypistId
        {
            get
            {
                if (m_lngJobMode != 0)
                {
                    return Conversions.ToString(m_strTypistId);
                }
                return "";
            }
            set
            {
                m_strTypistId = value;
                if (Operators.CompareString(m_strTypistId, "", TextCompare: false) == 0)
                {
                    m_strTypistName = "";
                }
                else if (FindTypistRecord(m_strTypistId))
                {
                    // Ids starting with "G" were found in the group columns, so their name comes
                    // from TG_DESC instead of NAME.
                    if (Operators.CompareString(Strings.Left(m_strTypistId, 1), "G", TextCompare: false) == 0)
                    {
                        m_strTypistName = Conversions.ToString(modGeneralFunctions.GetSafeString(RuntimeHelpers.GetObjectValue(((Recordset)m_rsTypist).Fields["TG_DESC"].Value)));
                    }
                    else
                    {
                        m_strTypistName = Conversions.ToString(modGeneralFunctions.GetSafeString(RuntimeHelpers.GetObjectValue(((Recordset)m_rsTypist).Fields["NAME"].Value)));
                    }
                }
                else
                {
                    m_strTypistId = "";
                    m_strTypistName = "";
                }
            }
        }

        /// <summary>
        /// Has no setter. The name only changes as a side effect of setting TypistId.
        /// </summary>
        public string TypistName
        {
            get
            {
                if (m_lngJobMode != 0)
                {
                    return Conversions.ToString(m_strTypistName);
                }
                return "";
            }
        }

        /// <summary>
        /// Typist list with ID and NAME columns for typists and TG_ID and TG_DESC for group
        /// entries. Both accessors pass through MemoryHelper.ReleaseAndCleanObject.
        /// </summary>
        public Recordset TypistRecordset
        {
            get
            {
                Recordset rsTypist = null;
                return MemoryHelper.ReleaseAndCleanObject<ADODB.Recordset>(rsTypist, m_rsTypist);
            }
            set
            {
                m_rsTypist = MemoryHelper.ReleaseAndCleanObject<ADODB.Recordset>(m_rsTypist, value);
            }
        }

        public int Department
        {
            get
            {
                if (m_lngJobMode != 0)
                {
                    return m_lngDepartment;
                }
                return 0;
            }
            set
            {
                // An id equal to the current one is ignored, so the job types are not filtered
                // again and the description is not reloaded.
                if (m_lngDepartment != value && FindDepartmentRecord(value))
                {
                    m_lngDepartment = value;
                    // FindDepartmentRecord has left the cursor on the matching row, so d_desc is
                    // the description of the new department.
                    m_strDepartmentDescription = Conversions.ToString(modGeneralFunctions.GetSafeString(RuntimeHelpers.GetObjectValue(((Recordset)m_rsDepartment).Fields["d_desc"].Value)));
                    // This runs after m_lngDepartment is updated because FilterJobTypes reads it.
                    // It narrows the job type recordset but does not change the current job type
                    // or its user fields.
                    FilterJobTypes();
                }
            }
        }

        public string DepartmentDescription
        {
            get
            {
                string result = string.Empty;
                if (m_lngJobMode != 0)
                {
                    result = Conversions.ToString(m_strDepartmentDescription);
                }
                return result;
            }
        }

        public int Jobtype
        {
            get
            {
                if (m_lngJobMode != 0)
                {
                    return m_lngJobType;
                }
                return 0;
            }
            set
            {
                // A new job type reloads the user fields, which drops any values already entered
                // for the old ones.
                if (m_lngJobType != value && FindJobTypeRecord(value))
                {
                    m_lngJobType = value;
                    // FindJobTypeRecord has left the cursor on the matching row, which
                    // LoadUserFields then reads as well.
                    m_strJobTypeDescription = Conversions.ToString(modGeneralFunctions.GetSafeString(RuntimeHelpers.GetObjectValue(((Recordset)m_rsJobType).Fields["jt_desc"].Value)));
                    LoadUserFields();
                }
            }
        }

        /// <summary>
        /// StartNewJob sets it to 0, and StartExistingJob loads J_LENGTH.
        /// </summary>
        public int JobLength
        {
            get
            {
                if (m_lngJobMode != 0)
                {
                    return m_lngJobLength;
                }
                return 0;
            }
            set
            {
                if (m_lngJobLength != value)
                {
                    m_lngJobLength = value;
                }
            }
        }

        public string JobtypeDescription
        {
            get
            {
                string result = string.Empty;
                if (m_lngJobMode != 0)
                {
                    result = Conversions.ToString(m_strJobTypeDescription);
                }
                return result;
            }
        }

        /// <summary>
        /// Has no job-mode check, so the stored value shows even while no job is open.
        /// </summary>
        public string SpeechKitGuid
        {
            get
            {
                return Conversions.ToString(m_strSpeechKitGuid);
            }
            set
            {
                if (m_strSpeechKitGuid != value)
                {
                    m_strSpeechKitGuid = value;
                }
            }
        }

        /// <summary>
        /// Reads empty while no job is open. The setter stores the value in any mode.
        /// </summary>
        public string JobNotes
        {
            get
            {
                string result = string.Empty;
                if (m_lngJobMode != 0)
                {
                    result = Conversions.ToString(m_strJobNotes);
                }
                return result;
            }
            set
            {
                if (m_strJobNotes != value)
                {
                    m_strJobNotes = value;
                }
            }
        }

        public DateTime CreatedDate
        {
            get
            {
                if (m_lngJobMode != 0)
                {
                    return m_dateCreated;
                }
                // With no job open, CreatedDate gives the current time instead of the stored date.
                return DateAndTime.Now;
            }
        }

        /// <summary>
        /// The setter stores any integer, with no range check.
        /// </summary>
        public int JobPriority
        {
            get
            {
                if (m_lngJobMode != 0)
                {
                    return m_lngPriority;
                }
                // With no job open, the priority reads as 1, the same value StartNewJob sets.
                return 1;
            }
            set
            {
                if (m_lngPriority != value)
                {
                    m_lngPriority = value;
                }
            }
        }

        /// <summary>
        /// Reads false while no job is open, even if the stored flag is true.
        /// </summary>
        public bool PretypeReview
        {
            get
            {
                return m_lngJobMode != 0 && m_blnPreTypeReview;
            }
            set
            {
                if (m_blnPreTypeReview != value)
                {
                    m_blnPreTypeReview = value;
                }
            }
        }

        /// <summary>
        /// Reads false while no job is open, even if the stored flag is true.
        /// </summary>
        public bool PosttypeReview
        {
            get
            {
                return m_lngJobMode != 0 && m_blnPostTypeReview;
            }
            set
            {
                if (m_blnPostTypeReview != value)
                {
                    m_blnPostTypeReview = value;
                }
            }
        }

        /// <summary>
        /// Reads or writes the value of the current field only in the text or alpha sections. In
        /// voice or other sections, or with the index out of range, the getter gives an empty
        /// string and the setter does nothing.
        /// </summary>
        public string CurrentUserField
        {
            get
            {
                string result = string.Empty;
                clswsiJobUserField clswsiJobUserField = null;
                if (m_lngJobMode != 0)
                {
                    if (m_enumCurrentSection == enumWsiJobSection.wsiSectionUserFieldAlpha || m_enumCurrentSection == enumWsiJobSection.wsiSectionUserFieldNumeric)
                    {
                        if (m_colUserFields.Count > 0 && m_lngCurrentUserField <= m_colUserFields.Count && m_lngCurrentUserField > 0)
                        {
                            clswsiJobUserField = (clswsiJobUserField)m_colUserFields[m_lngCurrentUserField - 1];
                            result = Conversions.ToString(modGeneralFunctions.GetSafeString(clswsiJobUserField.AlphaNumericFieldValue));
                        }
                    }
                }
                return result;
            }
            set
            {
                clswsiJobUserField clswsiJobUserField = null;
                if (m_enumCurrentSection == enumWsiJobSection.wsiSectionUserFieldAlpha || m_enumCurrentSection == enumWsiJobSection.wsiSectionUserFieldNumeric)
                {
                    if (m_colUserFields.Count > 0 && m_lngCurrentUserField <= m_colUserFields.Count && m_lngCurrentUserField > 0)
                    {
                        clswsiJobUserField = (clswsiJobUserField)m_colUserFields[m_lngCurrentUserField - 1];
                        clswsiJobUserField.AlphaNumericFieldValue = value;
                    }
                }
            }
        }

        /// <summary>
        /// Mask of the current text or alpha field. It is empty in any other section or while no
        /// job is open.
        /// </summary>
        public string CurrentUserFieldMask
        {
            get
            {
                string result = string.Empty;
                clswsiJobUserField clswsiJobUserField = null;
                if (m_lngJobMode != 0)
                {
                    if (m_enumCurrentSection == enumWsiJobSection.wsiSectionUserFieldAlpha || m_enumCurrentSection == enumWsiJobSection.wsiSectionUserFieldNumeric)
                    {
                        if (m_colUserFields.Count > 0 && m_lngCurrentUserField <= m_colUserFields.Count && m_lngCurrentUserField > 0)
                        {
                            clswsiJobUserField = (clswsiJobUserField)m_colUserFields[m_lngCurrentUserField - 1];
                            result = Conversions.ToString(modGeneralFunctions.GetSafeString(clswsiJobUserField.AlphaNumericFieldMask));
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Maximum length of the current text or alpha field. It is 0 in other sections, or when no
        /// job is open or the index is out of range.
        /// </summary>
        public int CurrentUserFieldMaxLength
        {
            get
            {
                int result = 0;
                clswsiJobUserField clswsiJobUserField = null;
                if (m_lngJobMode != 0)
                {
                    if ((m_enumCurrentSection == enumWsiJobSection.wsiSectionUserFieldAlpha || m_enumCurrentSection == enumWsiJobSection.wsiSectionUserFieldNumeric) && m_colUserFields.Count > 0 && m_lngCurrentUserField <= m_colUserFields.Count && m_lngCurrentUserField > 0)
                    {
                        clswsiJobUserField = (clswsiJobUserField)m_colUserFields[m_lngCurrentUserField - 1];
                        result = modGeneralFunctions.GetSafeInteger(clswsiJobUserField.AlphaNumericFieldMaxLength);
                    }
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }

        /// <summary>
        /// Both branches read the same field, so once the index is in range the position comes back
        /// in any section. For a voice field it is whatever the field object holds, because
        /// LoadUserFields never sets it for V slots.
        /// </summary>
        public int CurrentAlphaNumericUserFieldPosition
        {
            get
            {
                int result = 0;
                clswsiJobUserField clswsiJobUserField = null;
                if (m_lngJobMode != 0)
                {
                    if (m_enumCurrentSection == enumWsiJobSection.wsiSectionUserFieldAlpha || m_enumCurrentSection == enumWsiJobSection.wsiSectionUserFieldNumeric)
                    {
                        if (m_colUserFields.Count > 0 && m_lngCurrentUserField <= m_colUserFields.Count && m_lngCurrentUserField > 0)
                        {
                            clswsiJobUserField = (clswsiJobUserField)m_colUserFields[m_lngCurrentUserField - 1];
                            result = modGeneralFunctions.GetSafeInteger(clswsiJobUserField.AlphaNumericFieldPosition);
                        }
                    }
                    else if (m_colUserFields.Count > 0 && m_lngCurrentUserField <= m_colUserFields.Count && m_lngCurrentUserField > 0)
                    {
                        clswsiJobUserField = (clswsiJobUserField)m_colUserFields[m_lngCurrentUserField - 1];
                        result = modGeneralFunctions.GetSafeInteger(clswsiJobUserField.AlphaNumericFieldPosition);
                    }
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }

        /// <summary>
        /// The getter gives the current field's slot number (0 to 9). The setter takes a one-based
        /// collection index, not a slot number. With fields T, V, A, setting 3 selects the A field,
        /// whose slot reads back as 2.
        /// </summary>
        public int CurrentActualUserFieldPosition
        {
            get
            {
                int result = 0;
                clswsiJobUserField clswsiJobUserField = null;
                if (m_lngJobMode != 0)
                {
                    if (m_colUserFields.Count > 0 && m_lngCurrentUserField <= m_colUserFields.Count && m_lngCurrentUserField > 0)
                    {
                        clswsiJobUserField = (clswsiJobUserField)m_colUserFields[m_lngCurrentUserField - 1];
                        result = modGeneralFunctions.GetSafeInteger(clswsiJobUserField.ActualFieldPosition);
                    }
                }
                else
                {
                    result = 0;
                }
                return result;
            }
            set
            {
                // Values outside 1 to Count are ignored. The section is not changed, so the
                // members that check the section still follow the old section.
                if (m_colUserFields.Count > 0 && value > 0 && value <= m_colUserFields.Count)
                {
                    m_lngCurrentUserField = value;
                }
            }
        }

        /// <summary>
        /// Unlike the value, mask and length members, the prompt is also given for voice fields.
        /// </summary>
        public string CurrentUserFieldPrompt
        {
            get
            {
                string result = string.Empty;
                clswsiJobUserField clswsiJobUserField = null;
                if (m_lngJobMode != 0)
                {
                    if (m_enumCurrentSection == enumWsiJobSection.wsiSectionUserFieldAlpha || m_enumCurrentSection == enumWsiJobSection.wsiSectionUserFieldNumeric || m_enumCurrentSection == enumWsiJobSection.wsiSectionUserFieldVoice)
                    {
                        if (m_colUserFields.Count > 0 && m_lngCurrentUserField <= m_colUserFields.Count && m_lngCurrentUserField > 0)
                        {
                            clswsiJobUserField = (clswsiJobUserField)m_colUserFields[m_lngCurrentUserField - 1];
                            result = Conversions.ToString(modGeneralFunctions.GetSafeString(clswsiJobUserField.FieldPrompt));
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the mask of the field at one-based Index, whatever the current section. Each
        /// call writes a debug log line with the index, mode, field count and current index.
        /// </summary>
        public string GetAlphaNumericFieldMask(int Index)
        {
            string result = string.Empty;
            clswsiJobUserField clswsiJobUserField = null;
            DrabeTia.Libraries.Diagnostics.Logger.Debug($"clswsiAuthorCurrentJob.GetAlphaNumericFieldMask Index={Index} m_lngJobMode={m_lngJobMode} m_colUserFields.Count={m_colUserFields.Count} m_lngCurrentUserField={m_lngCurrentUserField}", 
                Array.Empty<object>());
            // The guard checks Index against the loaded user fields.
            if (m_lngJobMode != 0 && m_colUserFields.Count > 0 && Index <= m_colUserFields.Count && Index > 0)
            {
                clswsiJobUserField = (clswsiJobUserField)m_colUserFields[Index - 1];
                result = Conversions.ToString(modGeneralFunctions.GetSafeString(clswsiJobUserField.AlphaNumericFieldMask));
            }
            return result;
        }

        /// <summary>
        /// Returns the prompt of the field at one-based Index, for any field type. It is empty when
        /// no job is open or the index is out of range.
        /// </summary>
        public string GetUserFieldPrompt(int Index)
        {
            string result = string.Empty;
            clswsiJobUserField clswsiJobUserField = null;
            if (m_lngJobMode != 0 && m_colUserFields.Count > 0 && Index <= m_colUserFields.Count && Index > 0)
            {
                clswsiJobUserField = (clswsiJobUserField)m_colUserFields[Index - 1];
                result = Conversions.ToString(modGeneralFunctions.GetSafeString(clswsiJobUserField.FieldPrompt));
            }
            return result;
        }

        /// <summary>
        /// Returns the field object itself, so changes made through it alter the job's fields.
        /// StartExistingJob fills values this way. It returns null when no job is open or the index
        /// is out of range.
        /// </summary>
        public clswsiJobUserField GetUserfield(int Index)
        {
            clswsiJobUserField clswsiJobUserField = null;
            if (m_lngJobMode != 0 && m_colUserFields.Count > 0 && Index <= m_colUserFields.Count && Index > 0)
            {
                clswsiJobUserField = (clswsiJobUserField)m_colUserFields[Index - 1];
            }
            return clswsiJobUserField;
        }

        /// <summary>
        /// Reads 0 while no job is open, even though the loaded fields are kept.
        /// </summary>
        public int UserFieldCount
        {
            get
            {
                if (m_lngJobMode != 0)
                {
                    return m_colUserFields.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// Casts the raw type code of the current field to the enum. Outside the user field
        /// sections it gives wsiUserFieldNone.
        /// </summary>
        public enumWsiJobUserFieldType CurrentUserFieldType
        {
            get
            {
                enumWsiJobUserFieldType result = enumWsiJobUserFieldType.wsiUserFieldNone;
                clswsiJobUserField clswsiJobUserField = null;
                if (m_lngJobMode != 0)
                {
                    if ((m_enumCurrentSection == enumWsiJobSection.wsiSectionUserFieldAlpha || m_enumCurrentSection == enumWsiJobSection.wsiSectionUserFieldNumeric || m_enumCurrentSection == enumWsiJobSection.wsiSectionUserFieldVoice) && m_colUserFields.Count > 0 && m_lngCurrentUserField <= m_colUserFields.Count && m_lngCurrentUserField > 0)
                    {
                        clswsiJobUserField = (clswsiJobUserField)m_colUserFields[m_lngCurrentUserField - 1];
                        result = (enumWsiJobUserFieldType)clswsiJobUserField.UserFieldType;
                    }
                }
                else
                {
                    result = enumWsiJobUserFieldType.wsiUserFieldNone;
                }
                return result;
            }
        }

        /// <summary>
        /// Prompt of the review key field. It is empty when no job is open, when there is no key,
        /// or when the key field is not a text or alpha field.
        /// </summary>
        public string KeyUserFieldPrompt
        {
            get
            {
                string result = string.Empty;
                clswsiJobUserField clswsiJobUserField = null;
                if (m_lngJobMode != 0 && m_colUserFields.Count > 0 && m_lngUserFieldReviewKey > 0 && m_lngUserFieldReviewKey <= m_colUserFields.Count)
                {
                    clswsiJobUserField = (clswsiJobUserField)m_colUserFields[m_lngUserFieldReviewKey - 1];
                    if (clswsiJobUserField.UserFieldType == 2 || clswsiJobUserField.UserFieldType == 1)
                    {
                        result = Conversions.ToString(modGeneralFunctions.GetSafeString(clswsiJobUserField.FieldPrompt));
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Value of the review key field, with the same conditions as KeyUserFieldPrompt.
        /// </summary>
        public string KeyUserField
        {
            get
            {
                string result = string.Empty;
                clswsiJobUserField clswsiJobUserField = null;
                if (m_lngJobMode != 0 && m_colUserFields.Count > 0 && m_lngUserFieldReviewKey > 0 && m_lngUserFieldReviewKey <= m_colUserFields.Count)
                {
                    clswsiJobUserField = (clswsiJobUserField)m_colUserFields[m_lngUserFieldReviewKey - 1];
                    if (clswsiJobUserField.UserFieldType == 2 || clswsiJobUserField.UserFieldType == 1)
                    {
                        result = Conversions.ToString(modGeneralFunctions.GetSafeString(clswsiJobUserField.AlphaNumericFieldValue));
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Reads the raw key even while no job is open, and 0 when the job type names no key field.
        /// </summary>
        public int KeyfieldNo => m_lngUserFieldReviewKey;

        /// <summary>
        /// StartNewJob fills it from the author settings. StartExistingJob leaves it as it was.
        /// </summary>
        public string UserName
        {
            get
            {
                return m_strUserName;
            }
            set
            {
                m_strUserName = value;
            }
        }

        /// <summary>
        /// Stored for callers only. Nothing in this class sets or reads it.
        /// </summary>
        public string SRText
        {
            get
            {
                return m_strSRText;
            }
            set
            {
                m_strSRText = value;
            }
        }

        public string SRTextRTF
        {
            get
            {
                return m_strSRTextRTF;
            }
            set
            {
                m_strSRTextRTF = value;
            }
        }

        public string JobHidden
        {
            get
            {
                return m_strJobHidden;
            }
            set
            {
                m_strJobHidden = value;
            }
        }

        /// <summary>
        /// Moves one step forward and returns true when the section changed. Department goes to job
        /// type when that prompt is enabled. Otherwise, like job type, it starts the user fields at
        /// index 1. The field at the index then decides the section. With two fields, starting from
        /// job type: index 1 gives the first field's section, the next call index 2, and the next
        /// index 3, past the end, gives main dictation.
        /// </summary>
        public bool NextSection()
        {
            clswsiJobUserField clswsiJobUserField = null;
            enumWsiJobUserFieldType enumWsiJobUserFieldType = enumWsiJobUserFieldType.wsiUserFieldNone;
            if (m_lngJobMode == enumWsiJobMode.wsiModeNone)
            {
                return false;
            }
            switch (m_enumCurrentSection)
            {
                case enumWsiJobSection.wsiSectionDepartment:
                    // The same pair of settings decides whether StartNewJob and PreviousSection
                    // offer the job type prompt.
                    if (m_objAuthorSettings.AskForJobType && m_objAuthorSettings.AllowedToChangeJobType)
                    {
                        m_enumCurrentSection = enumWsiJobSection.wsiSectionJobtype;
                        return true;
                    }
                    // If the job type prompt is skipped, the user fields start at field 1, just as
                    // they do after the job type prompt.
                    m_lngCurrentUserField = 1;
                    break;
                case enumWsiJobSection.wsiSectionJobtype:
                    m_lngCurrentUserField = 1;
                    break;
                case enumWsiJobSection.wsiSectionUserFieldNumeric:
                case enumWsiJobSection.wsiSectionUserFieldAlpha:
                case enumWsiJobSection.wsiSectionUserFieldVoice:
                    // Main dictation and none fall to the default branch and return false, so
                    // NextSection never moves beyond main dictation.
                    m_lngCurrentUserField++;
                    break;
                default:
                    return false;
            }
            // If the user field index moves past the last field, or there are no fields, the job
            // moves on to main dictation. An unknown field type does the same.
            if (m_colUserFields.Count > 0 && m_lngCurrentUserField <= m_colUserFields.Count && m_lngCurrentUserField > 0)
            {
                clswsiJobUserField = (clswsiJobUserField)m_colUserFields[m_lngCurrentUserField - 1];
                enumWsiJobUserFieldType = (enumWsiJobUserFieldType)clswsiJobUserField.UserFieldType;
                if (enumWsiJobUserFieldType == enumWsiJobUserFieldType.wsiUserFieldAlpha)
                {
                    m_enumCurrentSection = enumWsiJobSection.wsiSectionUserFieldAlpha;
                }
                else if (enumWsiJobUserFieldType == enumWsiJobUserFieldType.wsiUserFieldNumeric)
                {
                    m_enumCurrentSection = enumWsiJobSection.wsiSectionUserFieldNumeric;
                }
                else if (enumWsiJobUserFieldType == enumWsiJobUserFieldType.wsiUserFieldVoice)
                {
                    m_enumCurrentSection = enumWsiJobSection.wsiSectionUserFieldVoice;
                }
                else
                {
                    m_enumCurrentSection = enumWsiJobSection.wsiSectionMainDictation;
                }
            }
            else
            {
                m_enumCurrentSection = enumWsiJobSection.wsiSectionMainDictation;
            }
            return true;
        }

        /// <summary>
        /// Moves one step back and returns true when the section changed. Department is the first
        /// step, so it always returns false there. From job type it only goes to department when
        /// that prompt is enabled.
        /// </summary>
        public bool PreviousSection()
        {
            clswsiJobUserField clswsiJobUserField = null;
            enumWsiJobUserFieldType enumWsiJobUserFieldType = enumWsiJobUserFieldType.wsiUserFieldNone;
            if (m_lngJobMode == enumWsiJobMode.wsiModeNone)
            {
                return false;
            }
            // The starting index is saved so that a failed step back can restore it and leave the
            // state unchanged.
            int currentUserField = m_lngCurrentUserField;
            switch (m_enumCurrentSection)
            {
                case enumWsiJobSection.wsiSectionDepartment:
                    return false;
                case enumWsiJobSection.wsiSectionJobtype:
                    if (m_objAuthorSettings.AskForDepartment && m_objAuthorSettings.AllowedToChangeDepartment)
                    {
                        m_enumCurrentSection = enumWsiJobSection.wsiSectionDepartment;
                        return true;
                    }
                    return false;
                case enumWsiJobSection.wsiSectionUserFieldNumeric:
                case enumWsiJobSection.wsiSectionUserFieldAlpha:
                case enumWsiJobSection.wsiSectionUserFieldVoice:
                    m_lngCurrentUserField--;
                    // Stepping back before field 1 goes to job type or department if those prompts
                    // are enabled. Otherwise the index is reset to 1 and false is returned.
                    if (m_lngCurrentUserField <= 0)
                    {
                        // Index 0 marks that no field is current while the author is on job type
                        // or department.
                        m_lngCurrentUserField = 0;
                        if (m_objAuthorSettings.AskForJobType && m_objAuthorSettings.AllowedToChangeJobType)
                        {
                            m_enumCurrentSection = enumWsiJobSection.wsiSectionJobtype;
                            return true;
                        }
                        if (Conversions.ToInteger(m_objAuthorSettings.AskForDepartment) != 0 & Conversions.ToInteger(m_objAuthorSettings.AllowedToChangeDepartment) != 0)
                        {
                            m_enumCurrentSection = enumWsiJobSection.wsiSectionDepartment;
                            return true;
                        }
                        m_lngCurrentUserField = 1;
                        return false;
                    }
                    break;
                case enumWsiJobSection.wsiSectionMainDictation:
                    if (m_colUserFields.Count > 0)
                    {
                        // From main dictation, a step back goes to the last user field.
                        m_lngCurrentUserField = m_colUserFields.Count;
                        break;
                    }
                    // With no user fields, main dictation steps back straight to job type, or to
                    // department when job type is not offered.
                    if (Conversions.ToInteger(m_objAuthorSettings.AskForJobType) != 0 & Conversions.ToInteger(m_objAuthorSettings.AllowedToChangeJobType) != 0)
                    {
                        m_enumCurrentSection = enumWsiJobSection.wsiSectionJobtype;
                        return true;
                    }
                    if (Conversions.ToInteger(m_objAuthorSettings.AskForDepartment) != 0 & Conversions.ToInteger(m_objAuthorSettings.AllowedToChangeDepartment) != 0)
                    {
                        m_enumCurrentSection = enumWsiJobSection.wsiSectionDepartment;
                        return true;
                    }
                    return false;
                default:
                    return false;
            }
            // This is reached from a user field section with the index still 1 or more, or from
            // main dictation with the index on the last field. With three fields and main
            // dictation, the index becomes 3 and the third field's type sets the section.
            if (m_colUserFields.Count > 0 && m_lngCurrentUserField <= m_colUserFields.Count && m_lngCurrentUserField > 0)
            {
                clswsiJobUserField = (clswsiJobUserField)m_colUserFields[m_lngCurrentUserField - 1];
                enumWsiJobUserFieldType = (enumWsiJobUserFieldType)clswsiJobUserField.UserFieldType;
                if (enumWsiJobUserFieldType == enumWsiJobUserFieldType.wsiUserFieldAlpha)
                {
                    m_enumCurrentSection = enumWsiJobSection.wsiSectionUserFieldAlpha;
                }
                else if (enumWsiJobUserFieldType == enumWsiJobUserFieldType.wsiUserFieldNumeric)
                {
                    m_enumCurrentSection = enumWsiJobSection.wsiSectionUserFieldNumeric;
                }
                else if (enumWsiJobUserFieldType == enumWsiJobUserFieldType.wsiUserFieldVoice)
                {
                    m_enumCurrentSection = enumWsiJobSection.wsiSectionUserFieldVoice;
                }
                else
                {
                    m_lngCurrentUserField = currentUserField;
                    return false;
                }
            }
            else
            {
                m_lngCurrentUserField = currentUserField;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens a fresh job. It picks a job number that has no recording file yet, applies the
        /// author's default department, job type and typist, resets the job values, loads the user
        /// fields and chooses the first prompt. AuthorSettings and the recordsets should be set
        /// first, or the lookups find nothing and the job has no user fields.
        /// </summary>
        public void StartNewJob()
        {
            clswsiJobUserField clswsiJobUserField = null;
            m_colUserFields.Clear();
            // NextJobNumber gives the candidate number. The loop below only moves it forward when
            // a recording file with that number already exists.
            m_lngJobNumber = modGeneralFunctions.GetSafeInteger(m_objAuthorSettings.NextJobNumber);
            m_blnChangedUserfieldData = false;
            // A new job number is only taken once no file "L" + six-digit user id + eight-digit
            // job number + ".vox" exists in the working directory. For example, user 42 and job 17
            // give "L00000042" followed by "00000017.vox".
            if (File.Exists(Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(m_objAuthorSettings.UserWorkingDirectory, "L"), Strings.Format(RuntimeHelpers.GetObjectValue(m_objAuthorSettings.UserId), "000000")), Strings.Format(m_lngJobNumber, "00000000")), ".vox"))))
            {
                while (File.Exists(Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(m_objAuthorSettings.UserWorkingDirectory, "L"), Strings.Format(RuntimeHelpers.GetObjectValue(m_objAuthorSettings.UserId), "000000")), Strings.Format(m_lngJobNumber, "00000000")), ".vox"))))
                {
                    // The number keeps rising past files that already exist, and after 99999999 it
                    // wraps to 1 so it always fits the eight-digit format. If every number were
                    // taken, this loop would never end.
                    m_lngJobNumber++;
                    if (m_lngJobNumber > 99999999)
                    {
                        m_lngJobNumber = 1;
                    }
                }
                // The stored next number is written back only when a collision moved the job
                // number. It is set one past the number in use, so with 17 taken the job gets 18
                // and 19 is stored.
                modGeneralFunctions.WriteRegistryValue(Conversions.ToString(m_lngJobNumber + 1), "NextJobNumber", "SOFTWARE\\DrabeTia\\Users\\" + Strings.Format(RuntimeHelpers.GetObjectValue(m_objAuthorSettings.UserId), "000000"), objLong: true);
            }
            // Department and Jobtype read 0 while no job is open, so these defaults always apply
            // when a new job starts after CloseCurrentJob. Their setters ignore ids that are
            // missing from the loaded recordsets.
            if (Department == 0)
            {
                Department = m_objAuthorSettings.Department;
            }
            if (Jobtype == 0)
            {
                Jobtype = m_objAuthorSettings.Jobtype;
            }
            // TypistId reads "" while no job is open, so the default typist applies as well.
            if (Operators.CompareString(TypistId, "", TextCompare: false) == 0)
            {
                TypistId = m_objAuthorSettings.TypistId;
            }
            // The mode is set only after the defaults, so the zero checks above see no open job.
            // If a job was still open when this was called, the getters return its values, and its
            // department, job type and typist are kept.
            m_lngJobMode = enumWsiJobMode.wsiModeNewJob;
            // These resets go through the setters. LoadUserFields below sets SRStatus and
            // SRContext again from the job type row.
            SRStatus = 0;
            SRContext = "";
            SRUserId = "";
            JobPriority = 1;
            JobNotes = "";
            SpeechKitGuid = "";
            JobLength = 0;
            // The review flags are copied from the author settings for each new job.
            PretypeReview = m_objAuthorSettings.PretypeReview;
            PosttypeReview = m_objAuthorSettings.PosttypeReview;
            m_strUserName = Conversions.ToString(modGeneralFunctions.GetSafeString(m_objAuthorSettings.UserName));
            // LoadUserFields runs after the job type is settled, because the fields come from the
            // current job type record. It must also come before the starting section is chosen,
            // since that choice reads the first field.
            LoadUserFields();
            m_lngCurrentUserField = 0;
            // The first prompt is the first enabled step in the order department, job type, user
            // fields, main dictation.
            if (m_objAuthorSettings.AskForDepartment && m_objAuthorSettings.AllowedToChangeDepartment)
            {
                m_enumCurrentSection = enumWsiJobSection.wsiSectionDepartment;
            }
            else if (m_objAuthorSettings.AskForJobType && m_objAuthorSettings.AllowedToChangeJobType)
            {
                m_enumCurrentSection = enumWsiJobSection.wsiSectionJobtype;
            }
            else if (m_colUserFields.Count > 0)
            {
                clswsiJobUserField = (clswsiJobUserField)m_colUserFields[0];
                // A code of 2 (from an A slot) opens the alpha section, 1 (from a T slot) the
                // numeric section and 3 (from a V slot) the voice section. Each of these selects
                // field 1.
                if (clswsiJobUserField.UserFieldType == 2)
                {
                    m_enumCurrentSection = enumWsiJobSection.wsiSectionUserFieldAlpha;
                    m_lngCurrentUserField = 1;
                }
                else if (clswsiJobUserField.UserFieldType == 1)
                {
                    m_enumCurrentSection = enumWsiJobSection.wsiSectionUserFieldNumeric;
                    m_lngCurrentUserField = 1;
                }
                else if (clswsiJobUserField.UserFieldType == 3)
                {
                    m_enumCurrentSection = enumWsiJobSection.wsiSectionUserFieldVoice;
                    m_lngCurrentUserField = 1;
                }
                else
                {
                    m_enumCurrentSection = enumWsiJobSection.wsiSectionMainDictation;
                }
            }
            else
            {
                m_enumCurrentSection = enumWsiJobSection.wsiSectionMainDictation;
            }
            m_blnRecordingDone = false;
            // The creation time is taken at the end of setup and is only visible through
            // CreatedDate once the mode is set.
            m_dateCreated = DateAndTime.Now;
            // The job type recordset may be positioned at EOF or lack the column. Any failure here
            // leaves SRContext as it already was.
            try
            {
                if (m_rsJobType != null)
                {
                    SRContext = Conversions.ToString(modGeneralFunctions.GetSafeString(RuntimeHelpers.GetObjectValue(((Recordset)m_rsJobType).Fields["JT_CONTEXT"].Value)));
                }
            }
            catch (Exception)
            {

            }
            JobHidden = "";
            // The author is the logged-in user from the settings, which UserId then reports.
            m_lngAuthor = modGeneralFunctions.GetSafeInteger(m_objAuthorSettings.UserId);
        }

        /// <summary>
        /// Loads a stored job from a row with J_ columns. blnOpenJob picks open mode, and otherwise
        /// review mode, which also selects the review prompts. Like StartNewJob, it relies on the
        /// recordsets being set for the department, job type and typist lookups.
        /// </summary>
        public void StartExistingJob(DataRow rsLocalJobs, bool blnOpenJob)
        {
            m_blnChangedUserfieldData = false;
            // Each pass removes the head of the collection. Count is read again on every pass
            // while i rises, so only about half the fields go. LoadUserFields below clears the
            // whole collection anyway.
            for (int i = 0; i < m_colUserFields.Values.Count; i++)
            {
                m_colUserFields.RemoveAt(0);
            }
            if (blnOpenJob)
            {
                m_lngJobMode = enumWsiJobMode.wsiOpenJob;
            }
            else
            {
                m_lngJobMode = enumWsiJobMode.wsiReviewJob;
            }
            // The job mode must be set before these setters run, because the getters they compare
            // against return 0 while the mode is none.
            m_lngJobNumber = modGeneralFunctions.GetSafeInteger(rsLocalJobs["J_JNUMBER"]);
            // Department is set before Jobtype so that FilterJobTypes has narrowed the job types
            // to this department before the job type is looked up. A job type outside the
            // department is then not found and is left unchanged.
            Department = modGeneralFunctions.GetSafeInteger(rsLocalJobs["J_DEPT"]);
            Jobtype = modGeneralFunctions.GetSafeInteger(rsLocalJobs["J_JOBTYPE"]);
            // Each column passes through a GetSafe helper before it reaches the matching setter.
            JobPriority = modGeneralFunctions.GetSafeInteger(rsLocalJobs["J_PRIORITY"]);
            // A DBNull cell's ToString gives an empty string, so missing notes or GUIDs become
            // empty text.
            JobNotes = Conversions.ToString(modGeneralFunctions.GetSafeString(rsLocalJobs["J_NOTES"]?.ToString() ?? ""));
            SpeechKitGuid = Conversions.ToString(modGeneralFunctions.GetSafeString(rsLocalJobs["J_SPEECHKITGUID"]?.ToString() ?? ""));
            PretypeReview = modGeneralFunctions.GetSafeBoolean(rsLocalJobs["J_PRREVIEW"]);
            PosttypeReview = modGeneralFunctions.GetSafeBoolean(rsLocalJobs["J_POREVIEW"]);
            JobLength = modGeneralFunctions.GetSafeInteger(rsLocalJobs["J_LENGTH"]);
            m_dateCreated = modGeneralFunctions.GetSafeDate(rsLocalJobs["J_CRDATE"]);
            // This is called directly because the Jobtype setter skips the reload when the id is
            // unchanged, and the fields must be rebuilt before their values are filled in below.
            LoadUserFields();
            // Only text and alpha fields own a J_USERn column, numbered in order from 1. Voice
            // fields are skipped, so fields of type T, V, A map to J_USER1 and J_USER2.
            int userColumnNumber = 1;
            if (UserFieldCount > 0)
            {
                int userFieldCount = UserFieldCount;
                for (int i = 1; i <= userFieldCount; i++)
                {
                    if (GetUserfield(i).UserFieldType == 1 || GetUserfield(i).UserFieldType == 2)
                    {
                        // The column name comes from the running counter, not the slot number, so
                        // a text field in slot 5 may read J_USER2.
                        GetUserfield(i).AlphaNumericFieldValue = Conversions.ToString(modGeneralFunctions.GetSafeString(rsLocalJobs["J_USER" + Conversions.ToString(userColumnNumber)]));
                        userColumnNumber++;
                    }
                }
            }
            // The typist is resolved against the typist recordset. An id that is not found clears
            // both the id and the name.
            TypistId = Conversions.ToString(modGeneralFunctions.GetSafeString(rsLocalJobs["J_TRANS"]));
            // A DBNull date goes through GetSafeDate before it is stored.
            RequiredByDate = modGeneralFunctions.GetSafeDate(rsLocalJobs["J_STDATE"]);
            // An empty attachments or password value becomes "0", because those setters parse with
            // double.Parse, which throws on an empty string.
            if (Operators.CompareString(modGeneralFunctions.GetSafeString(rsLocalJobs["J_ATTACHMENTS"]), "", TextCompare: false) != 0)
            {
                Attachments = modGeneralFunctions.GetSafeString(rsLocalJobs["J_ATTACHMENTS"]);
            }
            else
            {
                Attachments = "0";
            }
            // This must come after LoadUserFields, which sets SRStatus back to 0.
            SRStatus = modGeneralFunctions.GetSafeInteger(rsLocalJobs["J_SRSTATUS"]);
            // The index points at field 1 when fields exist, even though the section is main
            // dictation. PreviousSection from main dictation moves it to the last field anyway.
            m_lngCurrentUserField = 0;
            if (UserFieldCount > 0)
            {
                m_lngCurrentUserField = 1;
            }
            m_blnRecordingDone = false;
            // Existing jobs always open on the main dictation section, whatever user fields they
            // have.
            m_enumCurrentSection = enumWsiJobSection.wsiSectionMainDictation;
            // J_DATA1 becomes JobHidden and is kept as text.
            JobHidden = Conversions.ToString(modGeneralFunctions.GetSafeString(rsLocalJobs["J_DATA1"]));
            if (Operators.CompareString(modGeneralFunctions.GetSafeString(rsLocalJobs["J_PASSWORD"]), "", TextCompare: false) != 0)
            {
                Password = modGeneralFunctions.GetSafeString(rsLocalJobs["J_PASSWORD"]);
            }
            else
            {
                Password = "0";
            }
            // J_AUTHOR becomes m_lngAuthor, so UserId reports this job's author rather than the
            // logged-in user.
            m_lngAuthor = modGeneralFunctions.GetSafeInteger(rsLocalJobs["J_AUTHOR"]);
        }

        /// <summary>
        /// Only the mode, the section and the recording flag change. The other stored values stay,
        /// hidden by the getters that check the mode, so the next StartNewJob sees zero and empty
        /// values and applies its defaults.
        /// </summary>
        public void CloseCurrentJob()
        {
            m_lngJobMode = enumWsiJobMode.wsiModeNone;
            m_enumCurrentSection = enumWsiJobSection.wsiSectionNone;
            m_blnRecordingDone = false;
        }

        /// <summary>
        /// Puts the job type cursor on the row whose jt_id matches and returns whether it was
        /// found. A null recordset, a State other than 1 (adStateOpen) or a RecordCount of 0 gives
        /// false. RecordCount and Find both respect the department filter set by FilterJobTypes.
        /// </summary>
        private bool FindJobTypeRecord(int p_lngJobtype)
        {
            if (m_rsJobType == null)
            {
                return false;
            }
            if (((Recordset)m_rsJobType).State != 1)
            {
                return false;
            }
            if (((Recordset)m_rsJobType).RecordCount == 0)
            {
                return false;
            }
            // If the recordset is already on the wanted row, the search is skipped. Otherwise Find
            // runs from the first row. On a miss the cursor is left at EOF.
            if (!((Recordset)m_rsJobType).EOF && modGeneralFunctions.GetSafeInteger(RuntimeHelpers.GetObjectValue(((Recordset)m_rsJobType).Fields["jt_id"].Value)) == p_lngJobtype)
            {
                return true;
            }

            ((Recordset)m_rsJobType).MoveFirst();
            ((Recordset)m_rsJobType).Find("jt_id = " + Conversions.ToString(p_lngJobtype));
            // Find searches forward from the current row, so the MoveFirst before it makes the
            // search cover every row the filter shows.
            if (!((Recordset)m_rsJobType).EOF)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Puts the department cursor on the row whose d_id matches and returns whether it was
        /// found, with the same open and non-empty checks as FindJobTypeRecord.
        /// </summary>
        private bool FindDepartmentRecord(int p_lngDepartment)
        {
            if (m_rsDepartment == null)
            {
                return false;
            }
            if (((Recordset)m_rsDepartment).State != 1)
            {
                return false;
            }
            if (((Recordset)m_rsDepartment).RecordCount == 0)
            {
                return false;
            }
            // This uses the same shortcut on the current row as FindJobTypeRecord. A miss leaves
            // the department cursor at EOF.
            if (!((Recordset)m_rsDepartment).EOF && modGeneralFunctions.GetSafeInteger(RuntimeHelpers.GetObjectValue(((Recordset)m_rsDepartment).Fields["d_id"].Value)) == p_lngDepartment)
            {
                return true;
            }

            ((Recordset)m_rsDepartment).MoveFirst();
            ((Recordset)m_rsDepartment).Find("d_id = " + Conversions.ToString(p_lngDepartment));
            if (!((Recordset)m_rsDepartment).EOF)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the user field collection from the current job type row, then resets SRStatus
        /// and reloads SRContext from it. It runs from the Jobtype setter, StartNewJob and
        /// StartExistingJob.
        /// </summary>
        private void LoadUserFields()
        {
            clswsiJobUserField clswsiJobUserField = null;
            // Fields are rebuilt from scratch for each job type. The review key is cleared and only
            // set again when a matching field exists.
            m_colUserFields.Clear();
            m_lngUserFieldReviewKey = 0;
            // This search also puts the cursor on the job type's row, which every column read
            // below depends on. If the job type is not found, the job has no user fields.
            if (!FindJobTypeRecord(m_lngJobType))
            {
                return;
            }

            int alphaNumericPosition = 0;
            // Arithmetic in this block is checked, so an overflow throws instead of wrapping.
            checked
            {
                // There are ten field slots, 0 to 9, read from columns jt_utype0 to jt_utype9. Any
                // type code other than T, A or V leaves the slot out.
                for (int i = 0; i <= 9; i++)
                {
                    switch (Conversions.ToString(modGeneralFunctions.GetSafeString(RuntimeHelpers.GetObjectValue(((Recordset)m_rsJobType).Fields["jt_utype" + Conversions.ToString(i)].Value))))
                    {

                        case "T":
                        case "A":
                            // The alphanumeric position counts only T and A fields, while
                            // ActualFieldPosition keeps the raw slot number. For slots T, V, A,
                            // the positions are 1 and 2 and the slots are 0 and 2.
                            alphaNumericPosition++;
                            clswsiJobUserField = new clswsiJobUserField();
                            if (Conversions.ToString(modGeneralFunctions.GetSafeString(RuntimeHelpers.GetObjectValue(((Recordset)m_rsJobType).Fields["jt_utype" + Conversions.ToString(i)].Value))) == "T")
                            {
                                clswsiJobUserField.UserFieldType = 1;
                            }
                            else
                            {
                                clswsiJobUserField.UserFieldType = 2;
                            }
                            // The prompt, mask and length come from the slot's jt_udesc, jt_umask
                            // and jt_ulen columns through ToString, so a DBNull value gives an
                            // empty string.
                            clswsiJobUserField.FieldPrompt = ((object)((Recordset)m_rsJobType).Fields["jt_udesc" + Conversions.ToString(i)].Value).ToString();
                            clswsiJobUserField.AlphaNumericFieldMask = ((object)((Recordset)m_rsJobType).Fields["jt_umask" + Conversions.ToString(i)].Value).ToString();
                            clswsiJobUserField.AlphaNumericFieldMaxLength = modGeneralFunctions.GetSafeInteger(((object)((Recordset)m_rsJobType).Fields["jt_ulen" + Conversions.ToString(i)].Value).ToString());
                            clswsiJobUserField.AlphaNumericFieldPosition = alphaNumericPosition;
                            clswsiJobUserField.ActualFieldPosition = i;
                            // Keys are fresh GUIDs, so access is only ever by index, in slot
                            // order.
                            m_colUserFields.Add(Guid.NewGuid().ToString(), clswsiJobUserField);
                            // jt_reviewf is one-based over slots, while the review key is the
                            // one-based index into the collection, so the two can differ once
                            // earlier slots are skipped.
                            if (i + 1 == modGeneralFunctions.GetSafeInteger(RuntimeHelpers.GetObjectValue(((Recordset)m_rsJobType).Fields["jt_reviewf"].Value)))
                            {
                                m_lngUserFieldReviewKey = m_colUserFields.Count;
                            }
                            break;
                        case "V":
                            // Voice fields only get a type, prompt and slot number. They have no
                            // mask, length, value or alphanumeric position, and they are never the
                            // review key.
                            clswsiJobUserField = new clswsiJobUserField();
                            clswsiJobUserField.UserFieldType = 3;
                            clswsiJobUserField.FieldPrompt = ((object)((Recordset)m_rsJobType).Fields["jt_udesc" + Conversions.ToString(i)].Value).ToString();
                            clswsiJobUserField.ActualFieldPosition = i;
                            m_colUserFields.Add(Guid.NewGuid().ToString(), clswsiJobUserField);
                            break;
                    }
                }
                // Because this reset happens here, any change of job type also clears SRStatus and
                // replaces SRContext with the new type's JT_CONTEXT.
                SRStatus = 0;
                SRContext = "";
                SRContext = Conversions.ToString(modGeneralFunctions.GetSafeString(RuntimeHelpers.GetObjectValue(((Recordset)m_rsJobType).Fields["JT_CONTEXT"].Value)));
            }
        }

        /// <summary>
        /// Narrows m_rsJobType through its Filter to the job types linked to m_lngDepartment in
        /// m_rsDeptJobTypes. If either recordset is missing, closed or empty, it returns early, and
        /// the job type recordset may be left unfiltered.
        /// </summary>
        private void FilterJobTypes()
        {
            var value = new System.Text.StringBuilder();
            if (m_rsDeptJobTypes == null)
            {
                return;
            }
            if (((Recordset)m_rsDeptJobTypes).State != 1)
            {
                return;
            }
            ((Recordset)m_rsDeptJobTypes).Filter = FilterGroupEnum.adFilterNone;
            if (((Recordset)m_rsDeptJobTypes).RecordCount == 0)
            {
                return;
            }
            if (m_rsJobType == null)
            {
                return;
            }
            if (((Recordset)m_rsJobType).State != 1)
            {
                return;
            }
            ((Recordset)m_rsJobType).Filter = FilterGroupEnum.adFilterNone;
            if (((Recordset)m_rsJobType).RecordCount == 0)
            {
                return;
            }
            ((Recordset)m_rsDeptJobTypes).Filter = "dt_deptid = " + Conversions.ToString(m_lngDepartment);
            if (((Recordset)m_rsDeptJobTypes).RecordCount == 0)
            {
                ((Recordset)m_rsJobType).Filter = "jt_id > 999999";
                return;
            }

            ((Recordset)m_rsDeptJobTypes).MoveFirst();
            // Every link row adds one "jt_id = n" term. DT_JOBTYPE is inserted as read.
            while (!((Recordset)m_rsDeptJobTypes).EOF)
            {
                if (Operators.CompareString(value.ToString(), "", TextCompare: false) != 0)
                {
                    value.Append(" or ");
                }

                // The job type ids are joined with " or " into a single filter, for example "jt_id
                // = 3 or jt_id = 7".
                value.Append("jt_id = " + Conversions.ToString(modGeneralFunctions.GetSafeString(RuntimeHelpers.GetObjectValue(((Recordset)m_rsDeptJobTypes).Fields["DT_JOBTYPE"].Value))));
                ((Recordset)m_rsDeptJobTypes).MoveNext();
            }
            if (Operators.CompareString(value.ToString(), "", TextCompare: false) != 0)
            {
                ((Recordset)m_rsJobType).Filter = value.ToString();
            }
            else
            {
                ((Recordset)m_rsJobType).Filter = "jt_id > 999999";
            }
        }

        /// <summary>
        /// Puts the typist cursor on the matching typist or group row and returns whether it was
        /// found. TypistId then reads the name from that row. A null, closed or empty recordset
        /// gives false.
        /// </summary>
        private bool FindTypistRecord(string p_strTypistId)
        {
            if (m_rsTypist == null)
            {
                return false;
            }
            if (((Recordset)m_rsTypist).State != 1)
            {
                return false;
            }
            if (((Recordset)m_rsTypist).RecordCount == 0)
            {
                return false;
            }
            // An id starting with "G" is looked up by TG_ID using the rest of the id, so "G12"
            // searches "TG_ID = 12". The remainder goes into the criterion unquoted.
            if (Operators.CompareString(p_strTypistId, "", TextCompare: false) != 0 && Operators.CompareString(Strings.Left(p_strTypistId, 1), "G", TextCompare: false) == 0)
            {
                ((Recordset)m_rsTypist).MoveFirst();
                ((Recordset)m_rsTypist).Find("TG_ID = " + Strings.Right(p_strTypistId, checked(Strings.Len(p_strTypistId) - 1)));
                // Group ids skip the current-row shortcut and always search from the first row.
                return !((Recordset)m_rsTypist).EOF;
            }
            // Plain typist ids match ignoring case on the current row. The Find that follows
            // doubles single quotes so the literal stays intact.
            if (!((Recordset)m_rsTypist).EOF && Operators.CompareString(Strings.LCase(Conversions.ToString(modGeneralFunctions.GetSafeString(RuntimeHelpers.GetObjectValue(((Recordset)m_rsTypist).Fields["ID"].Value)))), Strings.LCase(p_strTypistId), TextCompare: false) == 0)
            {
                return true;
            }

            ((Recordset)m_rsTypist).MoveFirst();
            ((Recordset)m_rsTypist).Find("ID = '" + (p_strTypistId ?? "").Replace("'", "''") + "'");
            if (!((Recordset)m_rsTypist).EOF)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every string field starts empty rather than null, so the getters that skip the job-mode
        /// check never return null before a job is loaded.
        /// </summary>
        public clswsiAuthorCurrentJob()
        {
            // 0.0 is the OLE Automation base date, used here as the "no date" value for both
            // dates.
            m_dateCreated = DateTime.FromOADate(0.0);
            m_dtRequiredByDate = DateTime.FromOADate(0.0);
            m_strDepartmentDescription = string.Empty;
            m_strJobTypeDescription = string.Empty;
            m_strJobNotes = string.Empty;
            m_strSRUserId = string.Empty;
            m_strSRContext = string.Empty;
            m_strTypistId = string.Empty;
            m_strTypistName = string.Empty;
            m_strRequiredBy = string.Empty;
            m_strSRText = string.Empty;
            m_strSRTextRTF = string.Empty;
            m_strJobHidden = string.Empty;
            m_strSpeechKitGuid = string.Empty;
            // Initialize runs last. It creates the user field collection, sets the mode to none,
            // clears the author settings and loads the resource language.
            Initialize();
        }

		/// <summary>
		/// Sets up the parts the rest of the class depends on: an empty user field collection, no
		/// job mode, and the resource strings in the stored or current UI language.
		/// </summary>
		private void Initialize() 
		{
			m_strTypistId = "";
			m_strTypistName = "";
			
			m_objAuthorSettings = null;
			
			// The collection is created here, so the field members can read Count before any job
			// is started.
			m_colUserFields = new OrderedDictionary();
			m_lngJobMode = enumWsiJobMode.wsiModeNone;
			
			// CurrentSectionPrompt reads its resource strings from this object.
			m_objResource = new DrabeTia.Client.Resources.wsclsResource();
			// If no language is stored in the registry, the UI culture's display name is saved and
			// used from then on.
			m_strLanguage = modGeneralFunctions.GetRegistryValue("Language", "SOFTWARE\\DrabeTia\\General");
			if (string.IsNullOrWhiteSpace(m_strLanguage))
			{
				m_strLanguage = System.Globalization.CultureInfo.CurrentUICulture.DisplayName;
				modGeneralFunctions.WriteRegistryValue(m_strLanguage, "Language", "SOFTWARE\\DrabeTia\\General");
			}
			
			
			try
			{
				// If the language cannot be resolved to a culture, the English resources are
				// loaded instead.
				var culture = CultureInfoHelper.GetCultureInfo(CultureInfoHelper.GetSupportedLanguage(m_strLanguage));
				// LoadLanguage receives the two-letter ISO code of the resolved culture, for
				// example "en" for an English culture.
				m_objResource.LoadLanguage(culture.TwoLetterISOLanguageName);
			}
			catch
			{
				m_objResource.LoadLanguage("en");
			}
			
			
			
		}

        /// <summary>
        /// Runs on the finalizer thread when the object is collected. It passes the four recordsets
        /// and the resource object to MemoryHelper.ReleaseAndCleanObject and then drops the
        /// references.
        /// </summary>
        ~clswsiAuthorCurrentJob()
        {
            m_rsTypist = MemoryHelper.ReleaseAndCleanObject<Recordset>(m_rsTypist, null);
            m_rsJobType = MemoryHelper.ReleaseAndCleanObject<Recordset>(m_rsJobType, null);
            m_rsDepartment = MemoryHelper.ReleaseAndCleanObject<Recordset>(m_rsDepartment, null);
            m_rsDeptJobTypes = MemoryHelper.ReleaseAndCleanObject<Recordset>(m_rsDeptJobTypes, null);
            m_objAuthorSettings = null;
            m_colUserFields = null;
            MemoryHelper.ReleaseAndCleanObject(m_objResource);
            m_objResource = null;
            MemoryHelper.ReleaseAndCleanObject(m_rsTypist);
            m_rsTypist = null;
            MemoryHelper.ReleaseAndCleanObject(m_rsJobType);
            m_rsJobType = null;
            MemoryHelper.ReleaseAndCleanObject(m_rsDepartment);
            m_rsDepartment = null;
            MemoryHelper.ReleaseAndCleanObject(m_rsDeptJobTypes);
            m_rsDeptJobTypes = null;
        }
        


        /// <summary>
        /// 0 means no job is open. 1 comes from StartNewJob. 2 and 3 come from StartExistingJob
        /// depending on blnOpenJob, and 3 also selects the review prompts.
        /// </summary>
        public enum enumWsiJobMode
        {
            wsiModeNone = 0,
            wsiModeNewJob = 1,
            wsiOpenJob = 2,
            wsiReviewJob = 3
        }

        /// <summary>
        /// Department, job type and main dictation are steps in the prompt order. The three user
        /// field values name the current field's type, not its place in the order. 0 is set by
        /// CloseCurrentJob.
        /// </summary>
        public enum enumWsiJobSection
        {
            wsiSectionNone = 0,
            wsiSectionDepartment = 1,
            wsiSectionJobtype = 2,
            wsiSectionUserFieldNumeric = 3,
            wsiSectionUserFieldAlpha = 4,
            wsiSectionUserFieldVoice = 5,
            wsiSectionMainDictation = 6
        }

        /// <summary>
        /// Always returns false without reading its arguments. Job values come from StartNewJob and
        /// StartExistingJob instead.
        /// </summary>
        public override bool LoadSettings(int p_UserId, ref string p_SecurityCode, bool p_Online)
        {
            return false;
        }
    }
}
