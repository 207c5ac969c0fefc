/*
 * Interface whose only member is a read-only Reference string.
 */
namespace RepCommon
{
	public interface TChamp
	{
		string Reference { get; }
	}
}
