/*
 * Site-scoped request for one doctor's appointments between From and To. Nothing here checks that
 * From comes before To.
 */
using System;

namespace Drabetia.Dictation.Data.Contracts
{
    public class GetAppointmentsForDoctorByDateRangeContract : SiteSpecificContract
    {
        public string ResponsibleDoctorId { get; set; }
        public DateTime From { get; set; }
        public DateTime To { get; set; }
    }
}
