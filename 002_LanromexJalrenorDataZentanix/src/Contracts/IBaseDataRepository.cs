/*
 * Declares one parameterless synchronous call that returns a Manifest.
 */
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
    public interface IBaseDataRepository
    {
        Manifest GetManifest();
    }
}
