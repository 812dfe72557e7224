/*
 * Supplies the G7 report's localized strings from one resource location. A static instance is
 * created on first request and then reused.
 */
using AlraLio.Localization;

namespace G7Report
{
    public class ResourceBundleG7Report : ResourceBundle, IResourceBundle
    {
        private static ResourceBundleG7Report m_resourceBundle;
        private const string RESX_LOCATION = "G7Report.G7ReportStrings";

        internal static ResourceBundle GetResourceBundle()
        {
            if (m_resourceBundle == null)
            {
                m_resourceBundle = new ResourceBundleG7Report();
            }

            return m_resourceBundle;
        }

        /// <summary>
        /// The base class reads its strings from the location returned here.
        /// </summary>
        protected override string GetResXStringLocation()
        {
            return RESX_LOCATION;
        }

        /// <summary>
        /// Reads through the shared static instance rather than this object, so every instance
        /// returns the same strings.
        /// </summary>
        public string GetTranslatedString(string key)
        {
            return GetResourceBundle().GetString(key);
        }

        /// <summary>
        /// Explicit interface implementation that only forwards to the base class check.
        /// </summary>
        bool IResourceBundle.KeyExists(string key)
        {
            return base.KeyExists(key);
        }
    }
}
