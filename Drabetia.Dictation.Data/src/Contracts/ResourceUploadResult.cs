/*
 * Returns Hash in a SOAP header the receiver must understand.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.ServiceModel;
	
	[MessageContract]
	public class ResourceUploadResult
	{
		[MessageHeader(MustUnderstand = true)]
		public string Hash
		{
			get;
			set;
		}
	}
}
