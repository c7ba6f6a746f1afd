/*
 * Serializable document user: string Id, first, middle and last name, default site and department,
 * permissions, user type and a list of sites; most members are virtual.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class DocumentUserContract
   {
      [DataMember]
      public string Id { get; set; }

      [DataMember]
      public virtual string FirstName { get; set; }

      [DataMember]
      public virtual string MiddleName { get; set; }

      [DataMember]
      public virtual string LastName { get; set; }

      [DataMember]
      public virtual SiteContract DefaultSite { get; set; }

      [DataMember]
      public virtual DocumentDepartmentContract DefaultDepartment { get; set; }

      [DataMember]
      public virtual SecurityGroupRightContract UserPermissions { get; set; }

      /// <summary>
      /// A concrete List rather than IList, unlike the list members of the document contracts.
      /// </summary>
      [DataMember]
      public virtual List<SiteContract> Sites { get; set; }
 
      [DataMember]
      public DocumentUserTypeContract UserType { get; set; }
   }
}
