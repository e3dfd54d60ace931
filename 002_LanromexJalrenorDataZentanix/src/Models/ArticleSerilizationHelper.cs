/*
 * Reads a symptom tree and a flat article list from one root so the two can be linked afterwards.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models {

    [XmlRoot("TSB-SSMs")]
    public class ArticleSerilizationHelper {
        [XmlArray("symptoms")]
        [XmlArrayItem("symptom")]
        public List<ArticleSymptom> Symptoms { get; set; }

        [XmlArray("articles")]
        [XmlArrayItem("article")]
        public List<Article> Articles { get; set; }

        /// <summary>
        /// Only top-level symptoms get vin and vehicleId, because LoadArticles recurses into
        /// children without copying them; Symptoms and Articles must both be non-null.
        /// </summary>
        public void UpdateArticles(string vin, int vehicleId) {
            Symptoms.ForEach(s => {
                s.Vin = vin;
                s.VehicleId = vehicleId;
                s.LoadArticles(Articles);
            });
        }
    }

}
