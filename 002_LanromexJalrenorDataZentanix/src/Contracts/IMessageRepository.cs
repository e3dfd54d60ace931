/*
 * Contract for string-keyed messages: all of them as a dictionary, or one by key.
 */
using System.Collections.Generic;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	public interface IMessageRepository
	{
		Dictionary<string, string> GetAll();

		string Get(string key);
	}
}
