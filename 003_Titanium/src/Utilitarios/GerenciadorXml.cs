using System.Linq;
using System.Windows;
using System.Windows.Media.TextFormatting;
using System.Xml;

namespace Titanium.Utilitarios {
    public class GerenciadorXml {
        #region GESTÃO XML

        /// <summary>
        /// Obter o valor de um XmlElement dentro de um XmlDocument
        /// </summary>
        /// <param name="tagName">Nome da Tag a ser procurada</param>
        /// <param name="elementName">Elemento da Tag a ser procurado</param>
        /// <param name="xmlDocument">Documento XML</param>
        /// <returns>string com o valor do elemento</returns>
        public static string TryGetElementValue(string tagName, string elementName, XmlDocument xmlDocument) {
            XmlNodeList tags = xmlDocument.GetElementsByTagName(tagName);
            if (tags.Count == 0) {
                return "";
            }

            var retorno = tags[0].OfType<XmlElement>()
                .Where((e) => e.Name == elementName)
                .Select((e) => e.InnerText)
                .FirstOrDefault();

            return retorno ?? "";
        }

        #endregion
    }
}
