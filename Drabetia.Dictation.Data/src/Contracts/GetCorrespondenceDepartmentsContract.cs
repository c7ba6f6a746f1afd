/*
 * Site-specific request type with no members of its own.
 */
namespace Drabetia.Dictation.Data.Contracts
{
   public class GetCorrespondenceDepartmentsContract : SiteSpecificContract
   {
   }
}
