using System;
using System.Reflection;

namespace jalvolio.Cec.DataRepository
{
    public static class ProgVersion
    {
        /// <summary>
        /// "Readonly" auto property zur sprachneutralen Ermittlung der Anwendungsversion
        /// Ermittlung der Editorversion
        /// </summary>
        public static string ProgInformation
        {
            get { return ProgTitle + ", V." + ProgID + " [" + BuildID + "]"; }
            private set { }
        }

        /// <summary>
        /// "Readonly" auto property zur sprachneutralen Ermittlung des Anwendungsnamens
        /// </summary>
        public static string ProgTitle
        {
            get { return "jalvolio C&E Editor"; }
            private set { }
        }

        /// <summary>
        /// "Readonly" auto property zur sprachneutralen Ermittlung der Anwendungsversion
        /// </summary>
        public static string ProgID
        {
            get
            {
                // GetExecutingAssembly returns the assembly that contains this class, not the
                // started executable, so the version shown is this library's.
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                return version.Major.ToString() + "." + version.Minor.ToString();
            }
            private set { }
        }
        /// <summary>
        /// "Readonly" auto property zur sprachneutralen Ermittlung der Anwendungsversion
        /// </summary>
        public static string BuildID
        {
            get
            {
                // The version is read fresh on each call and is not cached. It must stay
                // consistent with ProgID.
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                return version.Build.ToString() + "." + version.Revision.ToString();
            }
            private set { }
        }
    } // class
} // namespace
