/*
 * Declares article lookups by vin: an asynchronous one that also takes a token, and a synchronous
 * one narrowed by a symptom string.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.Jalrenor.Data.Zentanix.Contracts
{
    public interface IArticleRepository
    {
        Task<ArticleSerilizationHelper> GetArticles(string vin, string securedToken);
        List<Article> GetArticlesForSymptom(string vin, string symptom);
    }
}
