using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Common.Theme
{
    /// <summary>
    /// allows us to getting resources from the theme object
    /// </summary>
    public class ThemeExtension:Binding
    {
        /// <summary>
        /// Wraps the key in brackets so the binding path targets the indexer of
        /// ResourceImageSource.
        /// </summary>
        public ThemeExtension(string name):base("[" + name + "]")
        {
            Source = ResourceImageSource.Instance;
        }
    }
}
