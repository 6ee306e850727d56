/*
 * Ties one source text to a shared Localizer cache entry and exposes its current translation
 * through Text. Each binding registers itself with Localizer, so a Culture change retranslates it.
 */
using System;

namespace WelviVik.Localization
{
    public class LocalizationBinding : IDisposable
    {
        private LocalizationCacheItem translation_;

        public string Text
        {
            get { return translation_.TranslatedText; }
        }
        
        internal string OriginalText
        {
            set
            {
                // Picks the id-0 cache entry for the text, shared with GetTranslation(text), and
                // translates it at once.
                translation_ = Localizer.Instance.GetLocalizationCacheItem(value, 0);
                Translate();
            }
            get
            {
                return translation_.OriginalText;
            }
        }

        public LocalizationBinding()
        {
            Localizer.Instance.localizationBindings_.Add(this);
        }

        ~LocalizationBinding()
        {
            Dispose(false);
        }

        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            Localizer.Instance.localizationBindings_.Remove(this);
            // After this Text can no longer be read, since it goes through translation_.
            translation_ = null;
        }

        protected void _OnBoundComponentDisposed(object sender, EventArgs e)
        {
            Dispose(true);
        }

        public virtual void Translate()
        {
            string text = translation_.TranslatedText;
        }
    }
}
