/*
 * Maps an article element whose date, type and id are attributes and whose own text content
 * becomes Title; ArticleReference carries only an id attribute naming such an article.
 */
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models {
    [XmlRoot("article")]
    public class Article {
        [XmlAttribute("date")]
        public string Date { get; set; }

        [XmlAttribute("type")]
        public ArticleType Type { get; set; }

        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlText]
        public string Title { get; set; }
    }

    public class ArticleReference {
        [XmlAttribute("id")]
        public string Id { get; set; }
    }
}
