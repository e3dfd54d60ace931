/*
 * Contract returning the MasterModuleList synchronously, taking no arguments.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models.BaseData;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	public interface IMasterModuleListRepository
	{
		MasterModuleList GetMasterModuleList();
	}
}
