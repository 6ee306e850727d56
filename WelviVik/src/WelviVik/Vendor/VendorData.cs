/*
 * Returns vendor identity strings read from an XML document that the driver returns for the
 * "get_vendor_data" call. The document is fetched on the first read and kept in static fields.
 * After Invalidate sets the flag again, the next read calls the driver once more. Each property
 * reads one attribute of the root element and returns an empty string when the root, its
 * attributes or that attribute is missing.
 */
using System;
using System.Xml;
using WelviVik.Driver;

namespace WelviVik.Vendor
{
    public class VendorData
    {
		/// <summary>
		/// No driver call happens here; the next property read does the fetch.
		/// </summary>
		public static void Invalidate() { readVendorData_ = true; }

        private static XmlDocument docVendorData_;
		
        private static XmlDocument DocVendorData
        {
			get
			{
				if (readVendorData_)
				{
					// The flag is cleared after the call, so a throwing driver call is retried on
					// the next read.
					docVendorData_ = SdkHelper.Instance.CallDriver("get_vendor_data", null, null).DocResult;
					readVendorData_ = false;
				}
				return docVendorData_;
			}
        }
        
        /// <summary>
        /// This flag starts true, so the very first property read fetches the document.
        /// </summary>
        private static bool   readVendorData_ = true;
        
        private static String VendorShortName
        {
            get
            {
                String sReturn = "";
                // Every property reads through DocVendorData, so each one can trigger the driver
                // fetch when the flag is set.
                XmlNode rootVendorData = DocVendorData.DocumentElement;
                if (rootVendorData != null && rootVendorData.Attributes != null)
                {
                    // XML attribute names are case-sensitive, so the name must match the driver's
                    // document exactly.
                    XmlNode atNode = rootVendorData.Attributes.GetNamedItem("short_name");
                    if (atNode != null)
                    {
                        sReturn = atNode.Value;
                    }
                }

                return sReturn;
            }            
        }

        public static String VendorName
        {
            get
            {
                String sReturn = "";
                XmlNode rootVendorData = DocVendorData.DocumentElement;
                if (rootVendorData != null && rootVendorData.Attributes != null)
                {
                    XmlNode atNode = rootVendorData.Attributes.GetNamedItem("name");
                    if (atNode != null)
                    {
                        sReturn = atNode.Value;
                    }
                }

                return sReturn;
            }            
        }

        public static String VendorProductName
        {
            get
            {
                String sReturn = "";
                XmlNode rootVendorData = DocVendorData.DocumentElement;
                if (rootVendorData != null && rootVendorData.Attributes != null)
                {
                    XmlNode atNode = rootVendorData.Attributes.GetNamedItem("product_name");
                    if (atNode != null)
                    {
                        sReturn = atNode.Value;
                    }
                }

                return sReturn;
            }            
        }      

        public static String VolumeLicensee
        {
            get
            {
				String sReturn = "";
                XmlNode rootVendorData = DocVendorData.DocumentElement;
                if (rootVendorData != null && rootVendorData.Attributes != null)
                {
                    XmlNode atNode = rootVendorData.Attributes.GetNamedItem("volume_licensee");
                    if (atNode != null)
                    {
                        sReturn = atNode.Value;
                    }
                }

				return sReturn;
            }
        }
        /// <summary>
        /// Created lazily on first access and replaceable through the setter. The class has no
        /// instance fields; all vendor data lives in static members.
        /// </summary>
        private static VendorData instance_;
        public static VendorData Instance
        {
            get 
            {
                if (instance_ == null)
                    instance_ = new VendorData();

                return instance_;
            }
            set { instance_ = value; }
        }
    };
}
