/*
 * Holds a form's DataItem objects and runs loading, saving and change checks over all of them in
 * list order. Each item added through Add forwards its value changes to this list's
 * NotifyValueChanged, except during XmlToData, so filling controls from a profile is not reported
 * as edits. AddBinding creates an item and binds a control property to its Value3, so edits reach
 * the item as soon as the control's property changes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml;
using WelviVik.Driver;
using WelviVik.Logging;

namespace WelviVik.Settings
{
    /// <summary>
    /// A data container of DataItem.
    /// </summary>
    public class DataItems : List<DataItem>
    {
        public delegate void ValueChangedCallback(DataItem dataItem);

        public event ValueChangedCallback NotifyValueChanged = delegate { };
        
        private bool isLoading_;

        /// <summary>
        /// This Add hides List.Add instead of overriding it, so the subscription happens only when
        /// it is called through a DataItems reference, as the DataItem constructor does. Adding the
        /// same item twice subscribes it twice and forwards each of its changes twice.
        /// </summary>
        public void Add(DataItem dataItem)
        {
            SvLog l_ = new SvLog(MethodBase.GetCurrentMethod());
            l_.svLogScope();

            dataItem.NotifyValueChanged += _OnValueChanged;
            base.Add(dataItem);
        }

        private void _OnValueChanged(DataItem dataItem)
        {
            SvLog l_ = new SvLog(MethodBase.GetCurrentMethod());
            l_.svLogScope();

            if (!isLoading_)
            {
                NotifyValueChanged(dataItem);
            }
        }

        public void XmlToData(XmlDocument docProfile)
        {
            SvLog l_ = new SvLog(MethodBase.GetCurrentMethod());
            l_.svLogScope();

            // Value changes raised by items during the loop are not forwarded by _OnValueChanged
            // while this flag is set.
            isLoading_ = true;
            foreach (DataItem dataItem in this)
            {
                dataItem.XmlToData(docProfile);
            }
            isLoading_ = false;
            l_.svLogInfo(string.Format(" {0} items loaded", Count.ToString()));
        }

        public void DataToXml(XmlDocument docSettings)
        {
            SvLog l_ = new SvLog(MethodBase.GetCurrentMethod());
            l_.svLogScope();

            foreach (DataItem dataItem in this)
            {
                dataItem.DataToXml(docSettings);
            }
            l_.svLogInfo(string.Format(" {0} items saved", Count.ToString()));
        }

        /// <summary>
        /// Stops at the first changed item; an empty list reports no changes.
        /// </summary>
        public bool HasChanges()
        {
            SvLog l_ = new SvLog(MethodBase.GetCurrentMethod());
            l_.svLogScope();

            foreach (DataItem dataItem in this)
            {
                if (dataItem.HasChanges())
                {
                    return true;
                }
            }
            
            return false;
        }

        public void AddBinding(Control dest, String destPropertyName,
                string elementXPath, String attributeName, String defaultValue)
        {
            SvLog l_ = new SvLog(MethodBase.GetCurrentMethod());
            l_.svLogScope();

            // The new item adds itself to this list through its constructor, so the bound object
            // and the list entry are the same item.
            DataItem dataItem = new DataItem(this, elementXPath, attributeName, defaultValue);
            Binding binding = dest.DataBindings.Add(destPropertyName, dataItem, "Value3");
            binding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
        }
    }
}
