/*
 * Keeps one process-wide cache of translation entries keyed by id and source text, plus a registry
 * of every LocalizationBinding created. When Culture changes, it retranslates both. GetTranslation
 * and the bindings share cache entries, so equal text and id give the same string until the next
 * reset. It also translates WinForms captions in place and reads or writes the language option
 * through SdkHelper driver calls.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using System.Windows.Forms;
using System.Xml;
using WELVIVO.Common;
using WelviVik.Driver;

namespace WelviVik.Localization
{
    public class Localizer
    {
        private static Localizer instance_;
        /// <summary>
        /// Entries are only ever added, so every distinct text and id pair looked up stays cached
        /// for the life of the process.
        /// </summary>
        IDictionary<string, LocalizationCacheItem> localizationCache_ = new Dictionary<string, LocalizationCacheItem>();
        /// <summary>
        /// Internal so that LocalizationBinding can add itself in its constructor and remove itself
        /// on Dispose; TranslateAll walks this list.
        /// </summary>
        internal IList<LocalizationBinding> localizationBindings_ = new List<LocalizationBinding>();
        string culture;

        public static Localizer Instance
        {
            get
            {
                if (instance_ == null)
                {
                    instance_ = new Localizer();
                }

                return instance_;
            }
        }

        public string Culture
        {
            set
            {
                // Assigning the current value does nothing; any other value, null included, is
                // stored and everything is retranslated.
                if (culture != value)
                {
                    culture = value;
                    TranslateAll();
                }
            }

            get
            {
                return culture;
            }
        }

        internal LocalizationCacheItem GetLocalizationCacheItem(string text, int id)
        {
            LocalizationCacheItem item;
            // The id comes first and ends at the colon, e.g. "Open" with id 0 gives "0:Open", so
            // no two text and id pairs share a key.
            string key = id.ToString() + ":" + text;

            if (!localizationCache_.TryGetValue(key, out item))
            {
                item = new LocalizationCacheItem(text, id);
                localizationCache_.Add(key, item);
            }

            return item;
        }

        public string GetTranslation(string text)
        {
            return GetLocalizationCacheItem(text, 0).TranslatedText;
        }

        public string GetTranslation(string text, int id)
        {
            return GetLocalizationCacheItem(text, id).TranslatedText;
        }

        /// <summary>
        /// Resets every cache entry before touching the bindings, so each binding's Translate
        /// fetches a fresh translation rather than the cached text.
        /// </summary>
        private void TranslateAll()
        {
            foreach( LocalizationCacheItem item in localizationCache_.Values)
            {
                item.ResetTranslation();
            }

            foreach (LocalizationBinding binding in localizationBindings_)
            {
                binding.Translate();
            }
        }

        public void TranslateComponents(params Component[] components)
        {
            foreach (Component component in components)
            {
                TranslateComponent(component);
            }
        }

        /// <summary>
        /// Handles only Control, ToolStripItem and ColumnHeader; any other component is left
        /// unchanged. The current Text is the lookup key, so a second call looks up the already
        /// translated text.
        /// </summary>
        public void TranslateComponent(Component component)
        {
            if (component is Control)
            {
                ((Control)component).Text = this.GetTranslation(((Control)component).Text);
            }
            else if (component is ToolStripItem)
            {
                ((ToolStripItem)component).Text = this.GetTranslation(((ToolStripItem)component).Text);
            }
            else if (component is ColumnHeader)
            {
                ((ColumnHeader)component).Text = this.GetTranslation(((ColumnHeader)component).Text);
            }
        }

        /// <summary>
        /// The object initializer runs after the constructor, so the binding is registered before
        /// OriginalText fetches its id-0 cache entry and translates it.
        /// </summary>
        public LocalizationBinding CreateStaticTextBinding(string text)
        {
            LocalizationBinding binding = new LocalizationBinding()
            {
                OriginalText = text
            };
            return binding;
        }

        public string GetCurrentLanguage()
        {
            // Returned when the driver answer lacks /option/@value: a null document or a missing
            // node throws inside the try, the catch drops the exception, and this default stays.
            string currentLanguage = "enu";

            XmlDocument doc = SdkHelper.Instance.CallDriver("get_global_option_value", null, "<module name=\"\"><option name=\"language\" /></module>").DocResult;

            try
            {
                currentLanguage = doc.SelectSingleNode("/option/@value").Value;
            }
            catch (System.Exception) { }

            return currentLanguage;
        }

        public XmlDocument SetCurrentLanguage(string languageCode)
        {
            // SecurityElement.Escape turns quotes, < and & into XML entities, so the code stays
            // inside the value attribute.
            return SdkHelper.Instance.CallDriver("set_global_option_value", null, string.Format("<module name=\"\"><option name=\"language\" value=\"{0}\" /></module>", SecurityElement.Escape(languageCode))).DocResult;
        }
    }
}
