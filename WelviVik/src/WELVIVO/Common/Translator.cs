using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using WelviVik.Logging;

namespace WELVIVO.Common
{
    /// <summary>
    /// The text table of the user interface. The table file (option translations_file) reads:
    /// &lt;texts&gt;
    ///   &lt;languages&gt;&lt;language code="enu" name="English"/&gt;&lt;language code="deu" name="Deutsch"/&gt;&lt;/languages&gt;
    ///   &lt;text id="English source text"&gt;&lt;t lang="deu"&gt;German text&lt;/t&gt;&lt;/text&gt;
    /// &lt;/texts&gt;
    /// Without a table, or without an entry, Translate returns the source text.
    /// </summary>
    public class Translator
    {
        private static Translator instance_;
        private Dictionary<string, string> languages_ = new Dictionary<string, string>();
        private Dictionary<string, Dictionary<string, string>> texts_ = new Dictionary<string, Dictionary<string, string>>();
        private string destinationLanguage_ = "";

        public static Translator Instance
        {
            get
            {
                if (instance_ == null)
                {
                    instance_ = new Translator();
                }
                return instance_;
            }
        }

        /// <summary>
        /// Returns 0 when the table is loaded, and also for an empty path or a folder (an empty
        /// file name joined to a folder; nothing is loaded then). 2 = file not found, 13 = the
        /// file is no valid table.
        /// </summary>
        public int LoadLanguageTable(string path)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            if (string.IsNullOrEmpty(path) || Directory.Exists(path))
            {
                return 0;
            }
            if (!File.Exists(path))
            {
                log.svLogError("Text table not found: " + path);
                return 2;
            }
            Dictionary<string, string> languages = new Dictionary<string, string>();
            Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                foreach (XmlElement language in doc.SelectNodes("/texts/languages/language"))
                {
                    languages[language.GetAttribute("code")] = language.GetAttribute("name");
                }
                foreach (XmlElement text in doc.SelectNodes("/texts/text"))
                {
                    foreach (XmlElement translation in text.SelectNodes("t"))
                    {
                        string lang = translation.GetAttribute("lang");
                        if (!texts.ContainsKey(lang))
                        {
                            texts[lang] = new Dictionary<string, string>();
                        }
                        texts[lang][text.GetAttribute("id")] = translation.InnerText;
                    }
                }
            }
            catch (Exception ex)
            {
                log.svLogError(ex.Message);
                return 13;
            }
            languages_ = languages;
            texts_ = texts;
            return 0;
        }

        /// <summary>
        /// Returns 0, or 1 when a table is loaded that does not list the language.
        /// </summary>
        public int SetDestinationLanguage(string languageCode)
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            if (languages_.Count > 0 && !languages_.ContainsKey(languageCode ?? ""))
            {
                return 1;
            }
            destinationLanguage_ = languageCode ?? "";
            return 0;
        }

        /// <summary>
        /// The text in the destination language, or the text itself when the table has no entry.
        /// The id is not used by the table.
        /// </summary>
        public string Translate(string text, int id)
        {
            Dictionary<string, string> table;
            string translated;
            if (text != null && texts_.TryGetValue(destinationLanguage_, out table) && table.TryGetValue(text, out translated))
            {
                return translated;
            }
            return text;
        }

        /// <summary>
        /// The table's languages, code to display name (empty without a table).
        /// </summary>
        public Dictionary<string, string> QueryLanguages()
        {
            SvLog log = new SvLog(MethodBase.GetCurrentMethod());
            log.svLogScope();

            return new Dictionary<string, string>(languages_);
        }
    }
}
