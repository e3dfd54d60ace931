/*
 * Contract returning a MasterDidList2 synchronously, taking no arguments.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	public interface IMasterDidList2Repository
	{
		MasterDidList2 GetMasterDidList2();
	}
}
