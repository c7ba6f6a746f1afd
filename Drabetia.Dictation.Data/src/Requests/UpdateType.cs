/*
 * Lists update request types numbered 1 to 24, without gaps or a zero member, each tagged with a
 * LocalizedDescription resource key.
 */
using Drabetia.Dictation.Core.Globalization;

namespace Drabetia.Dictation.Data.Requests
{

  /// <summary>
  /// Types of updates
  /// </summary>
  public enum UpdateType : int
  {
    /// <summary>
    /// Most keys are UpdateDescription followed by the member name without its ws prefix, as with
    /// UpdateDescriptionUpdatePassword here.
    /// </summary>
    [LocalizedDescription("UpdateDescriptionUpdatePassword")]
    wsUpdatePassword = 1,

    [LocalizedDescription("UpdateDescriptionUpdateJob")]
    wsUpdateJob = 2,

    [LocalizedDescription("UpdateDescriptionUpdateRejectJob")]
    wsUpdateRejectJob = 3,

    [LocalizedDescription("UpdateDescriptionUpdateAllocateToTypist")]
    wsUpdateAllocateToTypist = 4,

    [LocalizedDescription("UpdateDescriptionUpdatePutJobOnHold")]
    wsUpdatePutJobOnHold = 5,

    [LocalizedDescription("UpdateDescriptionUpdateTakeJobOffHold")]
    wsUpdateTakeJobOffHold = 6,

    [LocalizedDescription("UpdateDescriptionUpdateJobHighPriority")]
    wsUpdateJobHighPriority = 7,

    [LocalizedDescription("UpdateDescriptionUpdateJobNormalPriority")]
    wsUpdateJobNormalPriority = 8,

    [LocalizedDescription("UpdateDescriptionUpdateProfile")]
    wsUpdateProfile = 9,

    [LocalizedDescription("UpdateDescriptionUpdateReviewComplete")]
    wsUpdateReviewComplete = 10,

    [LocalizedDescription("UpdateDescriptionUpdateTypingComplete")]
    wsUpdateTypingComplete = 11,

    [LocalizedDescription("UpdateDescriptionUpdateJobFields")]
    wsUpdateJobFields = 12,

    [LocalizedDescription("UpdateDescriptionUpdateLogoff")]
    wsUpdateLogoff = 13,

    [LocalizedDescription("UpdateDescriptionUpdateTypistLog")]
    wsUpdateTypistLog = 14,

    [LocalizedDescription("UpdateDescriptionUpdateCheckVersion")]
    wsUpdateCheckVersion = 15,

    [LocalizedDescription("UpdateDescriptionUpdateSRStatus")]
    wsUpdateSRStatus = 16,

    /// <summary>
    /// wsiUpdateJobDetailsByTypist has a different prefix from its siblings, yet its key still
    /// reads UpdateDescriptionUpdateJobDetailsByTypist.
    /// </summary>
    [LocalizedDescription("UpdateDescriptionUpdateJobDetailsByTypist")]
    wsiUpdateJobDetailsByTypist = 17,

    [LocalizedDescription("UpdateDescriptionUpdateCompleteJob")]
    wsUpdateCompleteJob = 18,

    /// <summary>
    /// The key here, UpdateDescriptionSRLicenseRequest, does not follow the member name, so keys
    /// must be looked up per member rather than built from names.
    /// </summary>
    [LocalizedDescription("UpdateDescriptionSRLicenseRequest")]
    wsUpdateLicense = 19,

    /// <summary>
    /// From here several keys drop the Update part of the name, such as UpdateDescriptionHidden and
    /// UpdateDescriptionCheckPassword, while wsUpdateTypistGroup keeps it.
    /// </summary>
    [LocalizedDescription("UpdateDescriptionHidden")]
    wsUpdateHidden = 20,

    [LocalizedDescription("UpdateDescriptionCheckPassword")]
    wsUpdateCheckPassword = 21,

    [LocalizedDescription("UpdateDescriptionUpdateTypistGroup")]
    wsUpdateTypistGroup = 22,

    [LocalizedDescription("UpdateDescriptionSendEmail")]
    wsUpdateSendEmail = 23,

    /// <summary>
    /// The highest value is 24, so a new update type would take 25 and needs its own resource key.
    /// </summary>
    [LocalizedDescription("UpdateDescriptionUpdateAllocateToTypistAndGroup")]
    wsUpdateAllocateToTypistAndGroup = 24
  }
}
