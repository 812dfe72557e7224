// Stand-in for the host's AlraLio localisation library: string bundles over embedded resx files.
using System.Resources;

namespace AlraLio.Localization
{
    public interface IResourceBundle
    {
        string GetTranslatedString(string key);
        bool KeyExists(string key);
    }

    public abstract class ResourceBundle
    {
        ResourceManager resourceManager;

        /// <summary>The resx resource's name in the subclass's assembly.</summary>
        protected abstract string GetResXStringLocation();

        public string GetString(string key)
        {
            if (resourceManager == null)
                resourceManager = new ResourceManager(GetResXStringLocation(), GetType().Assembly);
            return resourceManager.GetString(key);
        }

        public bool KeyExists(string key)
        {
            return GetString(key) != null;
        }
    }
}
