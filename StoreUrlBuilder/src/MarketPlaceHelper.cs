/*
 * Reads the app's product ID once, in the static constructor, from the WMAppManifest.xml beside
 * the program, and builds a store link from it.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace StoreUrlBuilder
{
    public static class MarketPlaceHelper
    {
        static string productId;

        static MarketPlaceHelper()
        {
            XDocument manifest = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "WMAppManifest.xml"));
            // Matches by local name, so any XML namespace is ignored; First throws if no App
            // element exists.
            ProductID = manifest.Descendants().First(e => e.Name.LocalName == "App").Attribute("ProductID").Value;
        }

        public static string GetDeepLink()
        {
            // Trim strips braces only at the ends, so "{1a2b}" becomes "1a2b".
            return "http://windowsphone.com/s?appId=" + ProductID.Trim('{', '}');
        }

        static string ProductID
        {
            get { return productId; }
            set { productId = value; }
        }
    }
}
