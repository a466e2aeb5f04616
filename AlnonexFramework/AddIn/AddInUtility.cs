using System.Configuration;

namespace Alnonex.Framework.AddIn
{
    /// <summary>
    /// Flags shared by the client and its add-ins. The first two are read from the client's
    /// configuration (appSettings "H5", "IsForceUpdate").
    /// </summary>
    public static class AddInUtility
    {
        /// <summary>Whether the quote (H5) connection is used; default true.</summary>
        public static bool H5 = ReadBool("H5", true);

        /// <summary>Whether an update found must be installed before logging in; default false.</summary>
        public static bool IsForceUpdate = ReadBool("IsForceUpdate", false);

        /// <summary>
        /// What closing the main window does: null asks the user first, false exits, true hides the
        /// window in the notification area.
        /// </summary>
        public static bool? IsHideSystemInNotify = false;

        private static bool ReadBool(string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(ConfigurationManager.AppSettings[key], out value) ? value : defaultValue;
        }
    }
}
