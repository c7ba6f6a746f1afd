/*
 * Paging window for requests, given as an item offset Skip and a count Take.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	public interface IPaginatedRequest
	{
		int Skip { get; set; }

		int Take { get; set; }
	}
}
