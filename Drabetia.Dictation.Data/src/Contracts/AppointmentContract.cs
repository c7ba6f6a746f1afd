/*
 * Full appointment record that adds a visit reference, start and end times, the responsible doctor
 * as a full SiteDoctorContract, and an external id to the base Id and SiteId.
 */
using System;

namespace Drabetia.Dictation.Data.Contracts
{
    public class AppointmentContract : AppointmentBaseContract
    {
        public virtual string VisitId { get; set; }

        public virtual DateTime Start { get; set; }

        public virtual DateTime End { get; set; }

        public virtual SiteDoctorContract ResponsibleDoctor { get; set; }

        public virtual string ExternalId { get; set; }
    }
}
