/*
 * Security group rights that hold only the appointment permission object.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts 
{ 
    
    public class SecurityGroupRightContract
    {
        [DataMember]
        public virtual AppointmentPermissionContract AppointmentPermission { get; set; }

        
    }
}
