/*
 * Declares read access to acronyms: the whole list, or one acronym looked up by a string id.
 */
using System.Collections.Generic;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
    public interface IAcronymRepository
    {
        List<Acronym> GetAll();
        Acronym GetAcronym(string id);
    }
}
