/*
 * Maps a recursive symptom element whose nested symptoms become Children and whose article
 * elements become id-only References.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models {

    [XmlRoot("symptom")]
    public class ArticleSymptom {
        public ArticleSymptom() {
            Articles = new List<Article>();
            Children = new List<ArticleSymptom>();
        }

        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("codeDesc")]
        public string Description { get; set; }

        [XmlElement("symptom")]
        public List<ArticleSymptom> Children { get; set; }

        [XmlIgnore]
        public List<Article> Articles { get; private set; }

        [XmlElement("article")]
        public List<ArticleReference> References { get; set; }

        [XmlIgnore]
        public string Vin { get; set; }

        [XmlIgnore]
        public int VehicleId { get; set; }

        /// <summary>
        /// Replaces Articles with every given article whose id appears in References, keeping the
        /// given list's order, then recurses into Children; e.g. references a and c against
        /// articles c, b, a give c, a. With no references, Articles keeps its earlier value.
        /// </summary>
        public void LoadArticles(List<Article> articles) {
            if (References.Count > 0) {
                Articles = articles.Where(t => References.Select(r => r.Id).Contains(t.Id)).ToList();
            }

            if (Children.Count > 0) {
                Children.ForEach(c => c.LoadArticles(articles));
            }
        }
    }

}
