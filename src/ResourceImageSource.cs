/*
 * Exposes theme resources by key through a string indexer on one shared instance, so bindings can
 * read them; each read asks ThemeManager.GetResource, which yields null before a theme loads or
 * for unknown keys.
 */
using System.ComponentModel;
using System.Linq;

namespace Common.Theme
{
    /// <summary>
    /// needed for images from Resource File
    /// </summary>
    public class ResourceImageSource: INotifyPropertyChanged
    {
        private static readonly ResourceImageSource instance = new ResourceImageSource();
        public static ResourceImageSource Instance
        {
            get
            {
                return instance;
            }
        }

        public object this[string key]
        {
            get
            {
                return ThemeManager.GetResource(key);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;


    }
}
