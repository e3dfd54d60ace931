/*
 * Contract for adding a header by key, removing one by key, or clearing all HTTP headers.
 */
namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	public interface IHttpHeaderClient
	{
		void AddHttpHeader(string key, string value);

		void RemoveHttpHeader(string key);

		void ClearHttpHeaders();
	}
}
