/*
 * Serialized person name split into first, middle and last parts, each a string.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Runtime.Serialization;

	public interface IPersonNameContract
	{
		[DataMember]
		string FirstName { get; set; }

		[DataMember]
		string MiddleName { get; set; }

		[DataMember]
		string LastName { get; set; }
	}
}
