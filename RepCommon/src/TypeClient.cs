/*
 * Client is 0 and Prospect is 2; value 1 has no member.
 */
namespace RepCommon
{
	public enum TypeClient
	{
		[System.ComponentModel.Description("Client")]
		Client = 0,
		[System.ComponentModel.Description("Prospect")]
		Prospect = 2,
    }
}
