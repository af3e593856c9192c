/*
 * Three states, Old, New and Error, numbered 0 to 2 in order.
 */
namespace IxmeRen.Data.Api
{
	public enum NewVersionEnum
	{
		Old,
		New,
		Error
	}
}
