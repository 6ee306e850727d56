/*
 * Caches the translation of one source text and id, fetching it lazily from Translator on first
 * read and keeping it until ResetTranslation.
 */
using WELVIVO.Common;

namespace WelviVik.Localization
{
    internal class LocalizationCacheItem
    {
        bool isTranslated;
        string translatedText;
        string originalText_;
        int id_;

        internal string OriginalText
        {
            get
            {
                return originalText_;
            }
        }

        internal string TranslatedText
        {
            get
            {
                // ResetTranslation clears only the flag; the old text stays until the next read
                // replaces it with a fresh Translator call.
                if (isTranslated == false)
                {
                    translatedText = Translator.Instance.Translate(originalText_, id_);
                    isTranslated = true;
                }

                return translatedText;
            }
        }

        public LocalizationCacheItem(string originalText, int id)
        {
            originalText_ = originalText;
            id_ = id;
        }

        internal void ResetTranslation()
        {
            isTranslated = false;
        }
    }
}
