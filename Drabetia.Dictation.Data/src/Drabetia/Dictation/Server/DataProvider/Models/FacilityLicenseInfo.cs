/*
 * Plain holder of three integers: an Id, a logged-on count and a license count.
 */
namespace Drabetia.Dictation.Server.DataProvider.Models
{
    public class FacilityLicenseInfo
    {
        public int Id { get; set; }
        public int LoggedOnCount { get; set; }
        public int Licenses { get; set; }
    }
}
