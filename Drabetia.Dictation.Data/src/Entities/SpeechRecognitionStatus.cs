/*
 * Statuses run 0 to 6, then 9 to 21, leaving 7 and 8 unused; wsVRTextProcessing's 0xa is simply
 * 10. A new member must avoid every value already taken.
 */
namespace Drabetia.Dictation.Data.Entities
{
  public enum SpeechRecognitionStatus : int
  {
    wsVRNotApplicable = 0,
    wsVRNotReady = 1,
    wsVRReadyToSubmit = 2,
    wsVRSubmittedForRecog = 3,
    wsVRFinishedRecogTextCopy = 4,
    wsVRReadyForAcousticAdapt = 5,
    wsVRAllFinished = 6,
    wsVRFailed = 9,
    wsVRTextProcessing = 0xa,
    wsVRPartlyCorrected = 11,
    wsVRFullyCorrected = 12,
    wsVRServerSelfCorrect = 13,
    wsVRServerNotReady = 14,
    wsVRReadyForClientAdapt = 15,
    wsVRClientSelfCorrect = 16,
    wsVRClientAllowCorrect = 17,
    wsVRSubmittedForSCRecog = 18,
    wsVRCompleteJob = 19,
    wsVRSignCompleteJob = 20,
    wsVRSignAddendumJob = 21,
  }
}
