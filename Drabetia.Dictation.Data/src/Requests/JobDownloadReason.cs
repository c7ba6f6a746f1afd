namespace Drabetia.Dictation.Data.Requests
{
	public enum JobDownloadReason : int
	{
		/// <summary>
		/// Values start at 1, and no zero is defined.
		/// </summary>
		wsJobDownloadForReview = 1,
		wsJobDownloadForReviewReadOnly = 2,
		wsJobDownloadForTyping = 3,
		wsJobDownloadAnyFile = 4,
		wsJobDownloadXMLForTyping = 5,
		wsJobDownloadUpgrade = 6,
		/// <summary>
		/// The API variants, 7 and 8, mirror the review reasons 1 and 2.
		/// </summary>
		wsJobDownloadForReviewAPI = 7,
		wsJobDownloadForReviewReadOnlyAPI = 8,
		wsJobDownloadForTypingPreview = 9,
		/// <summary>
		/// Client side only: DownloadJobAsync sends it as wsJobDownloadForReview.
		/// </summary>
		wsJobDownloadAnyFileNoCache = 10
	}
}
