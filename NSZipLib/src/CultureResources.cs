/*
 * Holds a shared WPF ObjectDataProvider for the generated Resources class and switches the culture
 * those resources use, then refreshes the provider so bound text reloads.
 */
namespace NSZipLib
{
    using System.Windows.Data;
    using System.Globalization;
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    internal class CultureResources
    {

        /// <summary>
        /// Must be set before ChangeCulture runs, because that method calls Refresh on it without a
        /// null check.
        /// </summary>
        private static ObjectDataProvider _resourceProvider;

        //get a new resource instance
        public NSZipLib.Properties.Resources GetResourceInstance()
        {
            return new NSZipLib.Properties.Resources();
        }

        public static ObjectDataProvider ResourceProvider
        {
            get
            {
                return _resourceProvider;
            }
            set
            {
                _resourceProvider = value;
            }
        }

        public static void ChangeCulture(CultureInfo culture)
        {
            NSZipLib.Properties.Resources.Culture = culture;
            // The culture must be set first so the requery reads strings in the new culture.
            ResourceProvider.Refresh();
        }
    }
}
