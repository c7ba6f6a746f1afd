/*
 * Subclass of TypistJobRecordsetDto that adds a CHANGESONLY integer, which every new instance
 * starts at 1.
 */
using System.ComponentModel;

namespace Drabetia.Dictation.Server.DataProvider.Models
{
    public class TypistJobRecordsetChangesOnlyDto : TypistJobRecordsetDto
    {
        public TypistJobRecordsetChangesOnlyDto()
        {
            // Set in the constructor, so an object initializer can still override it.
            ChangesOnly = 1;
        }
        [DisplayName("CHANGESONLY")]
        public int ChangesOnly { get; set; }
    }
}
