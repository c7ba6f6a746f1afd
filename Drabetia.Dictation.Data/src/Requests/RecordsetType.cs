/*
 * Recordset kinds run 1 to 17 with no zero member, so a default RecordsetType matches no kind, and
 * the next new kind would take 18.
 */
namespace Drabetia.Dictation.Data.Requests
{

  public enum RecordsetType : int
  {
    wsRecordsetPersonalQueue = 1,
    wsRecordsetGeneralQueue = 2,
    wsRecordsetDepartment = 3,
    wsRecordsetJobType = 4,
    wsRecordsetTypistsForJob = 5,
    wsRecordsetReviewList = 6,
    wsRecordsetStatusList = 7,
    wsRecordsetAuthor = 8,
    wsRecordsetTypist = 9,
    wsRecordsetManager = 10,
    wsRecordsetDeptJobType = 11,
    wsRecordsetNextJob = 12,
    wsRecordsetTypistList = 13,
    wsRecordsetJob = 14,
    wsRecordsetSpeechRec = 15,
    wsRecordsetAuthorList = 16,
    wsRecordsetPreTypeCheck = 17
  }
}
