/*
 * Job modes with explicit values; wsiModeNone is 0, an unset field's value.
 */
namespace Drabetia.Dictation.Client.Client2
{
	public enum enumWsiJobMode
	{
		wsiModeNone = 0,
		wsiModeNewJob = 1,
		wsiOpenJob = 2,
		wsiReviewJob = 3
	}
}
