using System;
using System.Reflection;
using System.Xml;
using WelviVik.Localization;
using WelviVik.Logging;

namespace WelviVik.Driver
{
    /// <summary>
    /// The parsed reply of one driver command. ErrorCode 0 means success; on any failure DocResult
    /// is null. A reply &lt;error_output code=".." message=".."/&gt; carries the failure.
    /// </summary>
    public class SdkCallResult
    {
        private int errorCode_;
        private string errorMessage_ = "";
        private XmlDocument docResult_;

        /// <summary>
        /// The preset code stays when no reply is parsed (callers pass 100000, "no result").
        /// </summary>
        public SdkCallResult(int presetErrorCode)
        {
            errorCode_ = presetErrorCode;
        }

        public int ErrorCode
        {
            get { return errorCode_; }
        }

        public string ErrorMessage
        {
            get { return errorMessage_; }
        }

        public string TranslatedErrorMessage
        {
            get { return Localizer.Instance.GetTranslation(errorMessage_); }
        }

        /// <summary>
        /// Null when the reply was missing or an error; never holds an XML declaration, so
        /// FirstChild is the root element.
        /// </summary>
        public XmlDocument DocResult
        {
            get { return docResult_; }
        }

        /// <summary>
        /// A null or empty reply keeps the preset code. A reply with several roots is wrapped in
        /// &lt;multi_root_output&gt;.
        /// </summary>
        public void ParseResult(string output)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            docResult_ = null;
            if (string.IsNullOrEmpty(output))
            {
                errorMessage_ = "Driver error " + errorCode_;
                return;
            }

            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(output);
            }
            catch (XmlException)
            {
                // Several root elements: the fragment becomes the children of one wrapper root.
                // Text that is no XML at all keeps the preset code.
                doc = new XmlDocument();
                XmlElement root = doc.CreateElement(SdkHelper.MULTIROOT_OUTPUT_TAG);
                try
                {
                    root.InnerXml = System.Text.RegularExpressions.Regex.Replace(output, @"^\s*<\?xml[^>]*\?>", "");
                }
                catch (XmlException ex)
                {
                    log.svLogError(ex.Message);
                    errorMessage_ = ex.Message;
                    return;
                }
                if (root.SelectSingleNode("*") == null)
                {
                    errorMessage_ = "Driver error " + errorCode_;
                    return;
                }
                doc.AppendChild(root);
            }
            if (doc.FirstChild is XmlDeclaration)
            {
                doc.RemoveChild(doc.FirstChild);
            }

            XmlElement docElement = doc.DocumentElement;
            if (docElement != null && docElement.Name == SdkHelper.ERROR_OUTPUT_TAG)
            {
                int code;
                errorCode_ = Int32.TryParse(docElement.GetAttribute("code"), out code) ? code : errorCode_;
                errorMessage_ = docElement.GetAttribute("message");
                if (errorMessage_.Length == 0)
                {
                    errorMessage_ = "Driver error " + errorCode_;
                }
                return;
            }
            errorCode_ = 0;
            errorMessage_ = "";
            docResult_ = doc;
        }
    }
}
