/*
 * Switches the UI language at run time by setting the Resources culture, then refreshing a shared
 * ObjectDataProvider so bound strings reload.
 */
namespace NsPIVEditor
{
    using System.Globalization;
    using System.Windows.Data;
    using NsPIVEditor.Properties;

    class CultureResources
    {
        private static ObjectDataProvider resourceProvider = null;

        public Resources GetResourceInstance()
        {
            return new Resources();
        }

        public static ObjectDataProvider ResourceProvider
        {
            get { return resourceProvider; }
            set { resourceProvider = value; }
        }

        public static void ChangeCulture(CultureInfo culture)
        {
            Resources.Culture = culture;
            // ResourceProvider must be assigned before any culture change.
            ResourceProvider.Refresh();
        }
        
    }
}
