namespace Drabetia.Dictation.Data.Contracts
{
	/// <summary>
	/// Joins the dictation job and document shapes of one correspondence.
	/// </summary>
	public interface IUpdateCorrespondenceContract : IUpdateCorrespondenceJobContract, IUpdateCorrespondenceDocumentContract, ISiteBase
	{
	}
}
