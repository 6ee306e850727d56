/*
 * Merges one XML element into another in place, recursively, starting from MergeElements.
 * Attributes of the change element overwrite or are added to the current element, and each child
 * element of change is merged into the first same-named child of current, which is created when
 * absent. If either argument is null, nothing happens.
 */
using WelviVik.Logging;
using System.Dynamic;
using System.Reflection;
using System.Xml;

namespace WelviVik.Settings
{
    public class SettingsManager
    {
        public static void MergeElements(XmlElement current, XmlElement change)
        {
            SvLog SvLogInst = new SvLog(MethodBase.GetCurrentMethod());
            SvLogInst.svLogScope();
            if (current != null && change != null)
            {
                if(change.HasAttributes)
                {
                    foreach(XmlAttribute attribute in change.Attributes)
                    {
                        // An existing attribute keeps its node and only gets its value replaced,
                        // so change always wins on conflicts.
                        XmlAttribute currentAttribute = (XmlAttribute)current.Attributes.GetNamedItem(attribute.Name);
                        if(currentAttribute == null)
                        {
                            currentAttribute = current.OwnerDocument.CreateAttribute(attribute.Name);
                            current.Attributes.Append(currentAttribute);
                        }
                        currentAttribute.Value = attribute.Value;
                    }
                }
                if(change.HasChildNodes)
                {
                    foreach (XmlNode node in change.ChildNodes)
                    {
                        // Text, comment and other non-element children are skipped, so text
                        // content is never copied across.
                        if (node.NodeType == XmlNodeType.Element)
                        {
                            // Only direct children with the same name can be the merge target.
                            XmlNodeList currentNodeList = current.SelectNodes(node.Name);
                            XmlElement currentElement = null;
                            if (currentNodeList == null || currentNodeList.Count == 0)
                            {
                                currentElement = current.OwnerDocument.CreateElement(node.Name);
                                current.AppendChild(currentElement);
                            }
                            else
                            {
                                // Only the first match is the target, so two same-named children
                                // in change both merge into one element.
                                currentElement = (XmlElement)currentNodeList[0];
                            }
                            SettingsManager.MergeElements(currentElement, (XmlElement)node);
                        }
                    }
                }
            }
        }
    }
}
