/*
 * Adds a read-only object-typed Parameter to the MVVM Light navigation contract.
 */
namespace IxmeRen.Infrastructure
{
	public interface IFrameNavigationService : GalaSoft.MvvmLight.Views.INavigationService
	{
		object Parameter { get; }
	}
}
