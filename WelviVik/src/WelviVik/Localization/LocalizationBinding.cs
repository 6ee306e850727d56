using System;

namespace WelviVik.Localization
{
    /// <summary>
    /// Registers itself with the Localizer on construction and unregisters on Dispose. Until then
    /// the Localizer's list keeps it reachable, so the finalizer cannot run while it is registered.
    /// </summary>
    public class LocalizationBinding : IDisposable
    {
        private LocalizationCacheItem Translation;

        public string Text
        {
            get { return Translation.TranslatedText; }
        }
        
        internal string OriginalText
        {
            set
            {
                // Bindings always use id 0, so they share the cache item with GetTranslation(text)
                // for the same text.
                Translation = Localizer.Instance.GetLocalizationCacheItem(value, 0);
                Translate();
            }
            get
            {
                return Translation.OriginalText;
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
            // Text cannot be read after disposal.
            Translation = null;
        }

        /// <summary>
        /// Meant as the Disposed handler of a bound component.
        /// </summary>
        protected void _OnBoundComponentDisposed(object sender, EventArgs e)
        {
            Dispose(true);
        }

        public virtual void Translate()
        {
            string text = Translation.TranslatedText;
        }
    }
}
