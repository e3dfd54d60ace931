/*
 * Contract for looking up a HookupScreen synchronously by its uid string.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.BaseData;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	public interface IHookupScreenRepository
	{
		HookupScreen GetHookupScreen(string uid);
	}
}
