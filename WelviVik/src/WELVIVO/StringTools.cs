using System;
using System.Text;
using System.Xml;

namespace WELVIVO
{
    /// <summary>
    /// Small string helpers shared by all parts.
    /// </summary>
    public static class StringTools
    {
        /// <summary>
        /// Font size offset that leaves the RTF text size as it is.
        /// </summary>
        public const int NO_TEXT_SIZE_CHANGE = 0;

        /// <summary>
        /// Ordinal comparison ignoring case. Two nulls are equal; null and a text are not.
        /// </summary>
        public static bool IsEqualNoCase(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The node's XML text (no XML declaration), as LoadXml reads it back. Null gives null.
        /// </summary>
        public static string XmlToString(XmlNode node)
        {
            if (node == null)
            {
                return null;
            }
            XmlDocument doc = node as XmlDocument;
            return doc != null && doc.DocumentElement != null ? doc.DocumentElement.OuterXml : node.OuterXml;
        }

        /// <summary>
        /// Escapes '\', '{', '}' and every non-ASCII character (\uN?) for RTF. A fontSizeOffset
        /// other than NO_TEXT_SIZE_CHANGE wraps the text in a group with that font size
        /// ({\fsN ...}, N in half points).
        /// </summary>
        public static string GetRtfUnicodeEscapedString(string text, int fontSizeOffset)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text ?? "")
            {
                if (c == '\\' || c == '{' || c == '}')
                {
                    sb.Append('\\').Append(c);
                }
                else if (c > 127)
                {
                    sb.Append("\\u").Append((int)(short)c).Append('?');
                }
                else
                {
                    sb.Append(c);
                }
            }
            if (fontSizeOffset != NO_TEXT_SIZE_CHANGE)
            {
                return "{\\fs" + fontSizeOffset + " " + sb + "}";
            }
            return sb.ToString();
        }
    }
}
