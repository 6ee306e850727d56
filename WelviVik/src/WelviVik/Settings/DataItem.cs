/*
 * Binds one attribute of a profile XML document, addressed by an element XPath and an attribute
 * name, to a string value that UI controls edit through Value3. XmlToData fills the value and a
 * load baseline from a profile, using the default when the element or attribute is absent.
 * HasChanges compares the current value with that baseline, and DataToXml writes the value back,
 * creating the element path and attribute when they are missing. Each real change of Value3 raises
 * PropertyChanged, Value3Changed and NotifyValueChanged in that order. A DataItems owner passed to
 * the constructor subscribes to the last of these.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Xml;
using WELVIVO;
using WelviVik.Logging;
using WelviVik.Driver;

namespace WelviVik.Settings
{
    public class DataItem: INotifyPropertyChanged
    {
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached; the other two events start with
        /// an empty delegate, so they can be raised without a null check.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public delegate void ValueChangedCallback(DataItem dataItem);

        public event ValueChangedCallback NotifyValueChanged = delegate { };

        public event PropertyChangedEventHandler PropertyChanged;

        // Mono's data binding sees a changed source only through this event, not PropertyChanged.
        public event EventHandler Value3Changed = delegate { };

        // fields

        private bool isReadOnly_;
        /// <summary>
        /// When set, DataToXml leaves the settings document untouched for this item, while
        /// XmlToData still reads into it.
        /// </summary>
        internal bool ReadOnly
        {
            get
            {
                return isReadOnly_;
            }
            set
            {
                isReadOnly_ = value;
            }
        }

        private string elementXPath_;
        /// <summary>
        /// A null field reads back as "", as with the other string properties here, so callers can
        /// compare against "" without null checks.
        /// </summary>
        internal string ElementXPath
        {
            get
            {
                if (string.IsNullOrEmpty(elementXPath_))
                {
                    return "";
                }
                else
                {
                    return elementXPath_;
                }
            }
            
            set
            {
                elementXPath_ = value;
            }
        }

        private string name_;
        internal string Name
        {
            get
            {
                if (string.IsNullOrEmpty(name_))
                {
                    return "";
                }
                else
                {
                    return name_;
                }
            }
            set
            {
                name_ = value;
            }

        }

        private string defaultValue_;  // the value that shows up as initialization of the dialog
        private string DefaultValue
        {
            get
            {
                if (string.IsNullOrEmpty(defaultValue_))
                {
                    return "";
                }
                else
                {
                    return defaultValue_;
                }
            }
            set
            {
                defaultValue_ = value;
            }
        }


        private string loadValue_;
        /// <summary>
        /// Baseline from the last XmlToData, or the default from construction; HasChanges compares
        /// Value3 against it.
        /// </summary>
        private string LoadValue
        {
            get
            {
                if (string.IsNullOrEmpty(loadValue_))
                {
                    return "";
                }
                else
                {
                    return loadValue_;
                }
            }
            set
            {
                loadValue_ = value;
            }
        }

        private string value_;
        public string Value3
        {
            get
            {
                if (string.IsNullOrEmpty(value_))
                {
                    return "";
                }
                else
                {
                    return value_;
                }
            }

            set
            {
                // Assigning the same text raises no events, so a value fed back from a bound
                // control does not loop. Null and "" count as different here, although the getter
                // shows both as "".
                if (value_ != value)
                {
                    value_ = value;
                    NotifyPropertyChanged("Value3");
                    Value3Changed(this, EventArgs.Empty);
                    NotifyValueChanged(this);
                }
            }
        }

        // ------------------------------------------------------

        public DataItem(DataItems owner, string elementXPath, string name, string defaultValue)
        {

            SvLog l_ = new SvLog(MethodBase.GetCurrentMethod());
            l_.svLogScope();

            // With a null owner the item belongs to no list, so its changes reach no DataItems
            // listener.
            if (owner != null)
            {
                owner.Add(this);
            }

            this.ElementXPath = elementXPath;
            this.Name = name;
            this.DefaultValue = defaultValue;
            // Value3 is not set here, so until XmlToData runs it reads as "" and HasChanges is
            // true whenever the default is not empty.
            this.LoadValue = defaultValue;
        }


        private bool IsDefault()
        {
            SvLog l_ = new SvLog(MethodBase.GetCurrentMethod());
            l_.svLogScope();

            return (Value3 == DefaultValue);
        }

        public bool HasChanges()
        {
            SvLog l_ = new SvLog(MethodBase.GetCurrentMethod());
            l_.svLogScope();

            // an item is dirty if the text box content (value_) does not 
            // contain the value within the profile.
            return (Value3 != LoadValue);
        }

        /// <summary>
        /// Read the value from the profile to data item.
        /// </summary>
        /// <param name="docProfile"></param>
        public void XmlToData(XmlDocument docProfile)
        {
            if (string.IsNullOrEmpty(ElementXPath) || string.IsNullOrEmpty(Name))
            {
                // Unitialized items may be just UI dressing. 
                return;
            }

            // With a null document the values stay as they are and only the empty-value step below
            // applies.
            if (docProfile != null)
            {

                XmlNode nodeEle = docProfile.SelectSingleNode(ElementXPath);

                if (nodeEle != null)
                {
                    // When the attribute is present, its text becomes both baseline and current
                    // value, so the item starts unchanged. When the attribute or the element is
                    // missing, both take the default.
                    XmlAttribute attrName = (XmlAttribute) nodeEle.Attributes.GetNamedItem(Name);
                    if (attrName != null)
                    {
                        LoadValue = attrName.Value;
                        Value3 = attrName.Value;

                    }
                    else
                    {
                        LoadValue = DefaultValue;
                        Value3 = DefaultValue;
                    }
                }
                else
                {
                    Value3 = DefaultValue;
                    LoadValue = DefaultValue;
                }
            }

            // An empty result, including an attribute that is present but empty, is replaced by
            // the baseline, or by the default when the baseline is empty too. In that last case
            // Value3 can differ from LoadValue, so HasChanges reports a change right after
            // loading.
            if (string.IsNullOrEmpty(Value3))
            {
                if (string.IsNullOrEmpty(LoadValue))
                {
                    Value3 = DefaultValue;
                } 
                else 
                {
                    Value3 = LoadValue;
                }
            }
        }

        public void DataToXml(XmlDocument docSettings)
        {
            if (isReadOnly_ || string.IsNullOrEmpty(ElementXPath) || string.IsNullOrEmpty(Name)
                    || docSettings == null)
            {
                // Uninitialization indicates dialog only controls,
                // otherwise it could lead to NULL exceptions dow the line.
                return;
            }

            XmlNode nodeEle = docSettings.SelectSingleNode(ElementXPath);

            // A missing element path is created from the XPath, and a missing attribute is added
            // below. After this the attribute exists even when the value itself is not written.
            if (nodeEle == null)
            {
                nodeEle = _CreateElementWithPath(docSettings);
            }

            XmlAttribute attrName = (XmlAttribute)nodeEle.Attributes.GetNamedItem(Name);
            if (attrName == null)
            {
                attrName = docSettings.CreateAttribute(Name);
                nodeEle.Attributes.Append(attrName);
            }

            // "-" Don't save to profile for global dialog widgets together with "share
            // devicesetting with all production lines" in EDIsecureConfig 
            if (!StringTools.IsEqualNoCase(Value3, "-")) {
                // A value of "-" in any letter case leaves an existing attribute's text unchanged,
                // and a newly added attribute keeps an empty value.
                attrName.Value = Value3;
            }
        }
        
        private XmlNode _CreateElementWithPath(XmlDocument docSettings)
        {
            return XmlHelper.CreateNodeFromXPath(docSettings, ElementXPath);
        }

        /// <summary>
        /// Returns true only when the template has an element at ElementXPath carrying an attribute
        /// named Name; any other node type at that path counts as absent.
        /// </summary>
        public bool IsMemberOfTemplate(XmlDocument template)
        {
            SvLog l_ = new SvLog(MethodBase.GetCurrentMethod());
            l_.svLogScope();

            bool ret = false;
            
            // Find out if a data item existed in old profile. Then the data item is
            // new and is not completely be initialized.
            XmlNode nodeEle = template.SelectSingleNode(ElementXPath);
            if (nodeEle != null && XmlNodeType.Element == nodeEle.NodeType)
            {
                XmlNode attrNode = nodeEle.Attributes.GetNamedItem(Name);
                if (attrNode != null)
                {
                    ret = true;
                }
            }
            return ret;
        }
    }
}
