/*
 * None is zero, so a default value means no manager role.
 */
namespace Drabetia.Dictation.Data.Entities
{
	public enum TypistManagerType : int
	{
		None = 0,
		GroupManager = 1,
		FacilityManager = 2
	}
}
