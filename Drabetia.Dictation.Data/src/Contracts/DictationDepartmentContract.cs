/*
 * Serializable dictation department that adds no members to its base contract.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Contracts
{
   [DataContract]
   public class DictationDepartmentContract : DictationDepartmentBaseContract
   {
   }
}
