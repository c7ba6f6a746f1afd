/*
 * The enum is marked DataContract with EnumMember on every member, so all four values take part in
 * data contract serialization. None is zero, and each member names a localized description key.
 */
using System.Runtime.Serialization;

namespace Drabetia.Dictation.Data.Entities
{
  /// <summary>
  /// Type of user
  /// </summary>
  [DataContract]
  public enum UserType : int
    {
      [EnumMember, LocalizedDescription("UserTypeDescriptionNone")]
      None = 0,
      [EnumMember, LocalizedDescription("UserTypeDescriptionAuthor")]
      Author = 1,
      [EnumMember, LocalizedDescription("UserTypeDescriptionTypist")]
      Typist = 2,
      [EnumMember, LocalizedDescription("UserTypeDescriptionManager")]
      Manager = 3
    }

}
