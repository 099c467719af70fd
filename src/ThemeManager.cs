/*
 * Loads a theme from a zip archive into a static dictionary keyed by resource id and answers
 * lookups from it. LoadTheme reads the theme.xml entry and walks each direct child of its root.
 * Image nodes are decoded into bitmaps from the archive entry their text names, and other nodes go
 * to AddData, which stores Brush and String values. GetResource returns null until a theme is
 * loaded or when an id is unknown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Media;
using System.Windows.Media;
using System.Xml;
using System.Windows.Media.Imaging;

namespace Common.Theme
{
    public static class ThemeManager
    {
        private const string themeFileName = "theme.xml";
        /// <summary>
        /// Stays null until LoadTheme first runs; each load replaces it with a fresh dictionary.
        /// </summary>
        private static Dictionary<string, object> data = null;

        #region GETTING RESOURCES

        /// <summary>
        /// gets a resource for the theme resource
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns></returns>
        public static object GetResource(string identifier)
        {
            if (data == null) return null;
            // Unlike the unloaded case above, an unknown id is logged before returning null.
            if (!data.ContainsKey(identifier))
            {
                Console.WriteLine("Could not find Resource with identifier=" + identifier + ".");
                return null;
            }
            return data[identifier];
        }

        #endregion

        #region IMPORTING THE THEME

        /// <summary>
        /// Stores one Brush or String node under its id attribute, overwriting any earlier value
        /// with the same id; other types are ignored without a message. A missing attribute, or
        /// text the BrushConverter cannot parse such as a misspelled colour name, throws and is
        /// logged instead.
        /// </summary>
        private static void AddData(XmlNode ResourceNode)
        {
            try
            {
                string strid = ResourceNode.Attributes["id"].Value;
                string strtype = ResourceNode.Attributes["type"].Value;
                if (strtype == "Brush")
                {
                    BrushConverter converter = new BrushConverter();
                    data[strid] = converter.ConvertFromString(ResourceNode.InnerText);
                }
                else if (strtype == "String")
                {
                    data[strid] = ResourceNode.InnerText;
                }
            }
            catch (Exception)
            {
                Console.WriteLine("Could not add resource node: " + ResourceNode.OuterXml);
            }
        }

        public static void LoadTheme(string Filename)
        {
            // Cleared before the file is opened, so resources from a previous theme are gone even
            // if this load fails.
            data = new Dictionary<string, object>();
            using (FileStream zipToOpen = File.OpenRead(Filename))
            {

                using (ZipArchive zip = new ZipArchive(zipToOpen, ZipArchiveMode.Read))
                {
                    // Matched against the entry's full path, so theme.xml must sit at the archive
                    // root with that exact case.
                    ZipArchiveEntry file = zip.Entries.FirstOrDefault(x => x.FullName.Equals(themeFileName));
                    Stream xmlstream = file.Open();

                    XmlDocument doc = new XmlDocument();
                    doc.Load(xmlstream);

                    XmlElement root = doc.DocumentElement;
                    // Only direct children of a Garnora.Theme root element are read as resources.
                    XmlNodeList nodes = root.SelectNodes("/Garnora.Theme/*");
                    foreach (XmlNode resource in nodes)
                    {
                        // A child without a type attribute goes on to AddData, which logs and
                        // skips it.
                        if ("Image".Equals(resource.Attributes["type"]?.Value))
                        {
                            // The node's text is the image's full path inside the archive; a node
                            // naming no entry is skipped without a message.
                            ZipArchiveEntry imagefile = zip.Entries.FirstOrDefault(x => x.FullName.Equals(resource.InnerText));
                            if (imagefile != null)
                            {
                                try
                                {

                                    using (Stream imgstream = imagefile.Open())
                                    {
                                        using (var ms = new MemoryStream())
                                        {
                                            // Copying into memory and caching on load decodes the
                                            // whole image during EndInit, so the bitmap stays
                                            // usable after these streams and the archive are
                                            // disposed.
                                            imgstream.CopyTo(ms);
                                            ms.Position = 0;
                                            var initImage = new BitmapImage();
                                            initImage.BeginInit();
                                            initImage.StreamSource = ms;
                                            initImage.CacheOption = BitmapCacheOption.OnLoad;
                                            initImage.EndInit();
                                            data[resource.Attributes["id"].Value] = initImage;
                                        }
                                    }
                                }
                                catch (Exception e)
                                {

                                    Console.WriteLine("Could not add resource image " + resource.InnerText + ": " + e.ToString());
                                }
                            }
                        }
                        else
                        {
                            AddData(resource);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
