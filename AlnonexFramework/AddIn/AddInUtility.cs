namespace Alnonex.Framework.AddIn
{
    /// <summary>
    /// Switches shared by the client and its add-ins. H5 and IsForceUpdate are read from AddIn.config.
    /// </summary>
    public static class AddInUtility
    {
        /// <summary>Whether the quote (H5) connection is used: true unless AddIn.config sets &lt;H5&gt;false&lt;/H5&gt;.</summary>
        public static bool H5 = AddInConfiguration.GetValue("H5", "true").ToLower() != "false";

        /// <summary>Whether an update found must be installed before logging in: &lt;IsForceUpdate&gt;true&lt;/IsForceUpdate&gt;.</summary>
        public static bool IsForceUpdate = AddInConfiguration.GetValue("IsForceUpdate", "false").ToLower() == "true";

        /// <summary>Closing the main window: null asks the user first (the exit tip is on), false exits at once.</summary>
        public static bool? IsHideSystemInNotify = false;
    }
}
