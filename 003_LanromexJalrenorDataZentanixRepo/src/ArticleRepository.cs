/*
 * Fetches service articles for a vehicle through TsbSsmClient and caches them for the last VIN
 * asked for. GetArticles must run first, because GetArticlesForSymptom reads only that cached set.
 * It finds the symptom described as DTCs, then the child whose Id equals the given symptom, and
 * returns that child's articles.
 */
using Lanromex.Jalrenor.Data.Zentanix.Constants;
using Lanromex.Jalrenor.Data.Zentanix.Contracts;
using Lanromex.Jalrenor.Data.Zentanix.Models;
using Lanromex.Jalrenor.Data.Zentanix.Services.Clients;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lanromex.Jalrenor.Data.Zentanix.Repositories
{
    public class ArticleRepository : IArticleRepository
    {
        private readonly TsbSsmClient tsbSsmClient;
        private string _vin;
        private ArticleSerilizationHelper _articles;

        public ArticleRepository(string tsbEndpoint, string country, string lang)
        {
            tsbSsmClient = new TsbSsmClient(tsbEndpoint, country, lang);
        }

        public async Task<ArticleSerilizationHelper> GetArticles(string vin, string securedToken)
        {
            // A new request goes out only when the VIN differs from the cached one. _vin is set
            // after the await, so a failed fetch keeps the old VIN and is retried on the next
            // call.
            if (_vin != vin)
            {
                _articles = await tsbSsmClient.GetArticles(vin, securedToken);
                _vin = vin;
            }
            return _articles;
        }

        public List<Article> GetArticlesForSymptom(string vin, string symptom)
        {
             try
            {
                if (_articles != null)
                {
                    // First throws when no symptom is described as DTCs. The empty catch below
                    // turns that into a null result.
                    var articleSymptom = _articles.Symptoms.First(x => x.Description == "DTCs");
                    if (articleSymptom != null)
                    {
                        var root = articleSymptom.Children.Where(x => x.Id == symptom).FirstOrDefault();
                        if (root != null)
                        {
                            // The root is given the full article list before its Articles are
                            // read.
                            root.LoadArticles(_articles.Articles);
                            return root.Articles;
                        }
                    }
                }
            }
            catch { }

            return null;
        }
    }
}
