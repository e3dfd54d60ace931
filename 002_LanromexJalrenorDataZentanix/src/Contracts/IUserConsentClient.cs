/*
 * Async contract submitting a consent type and numeric version with a secured token, returning no
 * value.
 */
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
	public interface IUserConsentClient
	{
		Task SubmitUserConsent(string consentType, double versionNumber, string securedToken);
	}
}
