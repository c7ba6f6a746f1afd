/*
 * Job sections numbered 0 to 6; wsiSectionNone is 0, so an unset field reads as no section.
 */
namespace Drabetia.Dictation.Client.Client2
{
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
}
