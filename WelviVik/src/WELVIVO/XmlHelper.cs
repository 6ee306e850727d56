using System.Text.RegularExpressions;
using System.Xml;

namespace WELVIVO
{
    /// <summary>
    /// XML helpers shared by all parts.
    /// </summary>
    public static class XmlHelper
    {
        // One step of a simple path: a name followed by [@attr="value"] or [@attr='value'] tests.
        private static readonly Regex stepRegex_ = new Regex("/?([^/\\[]+)((?:\\[@[^=\\]]+=(?:\"[^\"]*\"|'[^']*')\\])*)");
        private static readonly Regex testRegex_ = new Regex("\\[@([^=\\]]+)=(?:\"([^\"]*)\"|'([^']*)')\\]");

        /// <summary>
        /// Returns the node at a simple absolute path such as
        /// /options/module[@name="x"]/option[@name="y"], creating every missing element on the way
        /// with the attributes of its [@name="..."] tests.
        /// </summary>
        public static XmlNode CreateNodeFromXPath(XmlDocument doc, string xpath)
        {
            XmlNode current = doc;
            foreach (Match step in stepRegex_.Matches(xpath))
            {
                XmlNode next = current.SelectSingleNode(step.Value.TrimStart('/'));
                if (next == null)
                {
                    XmlElement element = doc.CreateElement(step.Groups[1].Value.Trim());
                    foreach (Match test in testRegex_.Matches(step.Groups[2].Value))
                    {
                        element.SetAttribute(test.Groups[1].Value.Trim(), test.Groups[2].Success ? test.Groups[2].Value : test.Groups[3].Value);
                    }
                    next = current.AppendChild(element);
                }
                current = next;
            }
            return current;
        }

        /// <summary>
        /// The attribute of the first node that childXPath selects below node, or defaultValue
        /// when the node or the attribute is missing.
        /// </summary>
        public static string GetAttributeValue(XmlNode node, string childXPath, string attributeName, string defaultValue)
        {
            XmlNode child = node == null ? null : node.SelectSingleNode(childXPath);
            XmlAttribute attribute = child == null || child.Attributes == null ? null : child.Attributes[attributeName];
            return attribute == null ? defaultValue : attribute.Value;
        }

        /// <summary>
        /// The value as an XPath string literal: in single quotes, in double quotes when it holds
        /// an apostrophe, or as a concat() of single-quoted parts and "'" when it holds both.
        /// </summary>
        public static string XPathLiteral(string value)
        {
            if (!value.Contains("'"))
            {
                return "'" + value + "'";
            }
            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }
            return "concat('" + value.Replace("'", "', \"'\", '") + "')";
        }
    }
}
