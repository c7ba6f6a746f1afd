/*
 * Holds one int under key "c0". Its only constructor requires that value, so there is no
 * parameterless constructor.
 */
namespace Drabetia.Dictation.Server.DataProvider.Web.Models
{
    using System.ComponentModel;

    public class MaxJobNumberForAuthorDto
    {
        public MaxJobNumberForAuthorDto(int maxJobNumber)
        {
            this.MaxJobNumber = maxJobNumber;
        }

        [DisplayName("c0")]
        public int MaxJobNumber { get; set; }
    }
}
