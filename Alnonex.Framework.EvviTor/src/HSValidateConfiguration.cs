using System;
using System.Configuration;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Which validation flows the controls run, read once from the application's appSettings
    /// ("IsHSControlValidate", "IsHSCyclicValidate"): the instant check when a control is left is on
    /// unless set to false, the cyclic check of the controls before the focused one is off unless set to true.
    /// </summary>
    internal static class HSValidateConfiguration
    {
        internal static readonly bool IsHSControlValidate = ReadFlag("IsHSControlValidate", true);

        internal static readonly bool IsHSCyclicValidate = ReadFlag("IsHSCyclicValidate", false);

        internal static bool ReadFlag(string key, bool defaultValue)
        {
            string value = ConfigurationManager.AppSettings[key];
            bool result;
            if (!string.IsNullOrWhiteSpace(value) && bool.TryParse(value.Trim(), out result))
            {
                return result;
            }
            return defaultValue;
        }
    }

    /// <summary>
    /// How validation messages are shown: as a balloon tip unless appSettings "IsBalloonToolTip" is false.
    /// </summary>
    internal static class HSValidateShowStyleConfig
    {
        internal static readonly bool IsBalloonToolTip = HSValidateConfiguration.ReadFlag("IsBalloonToolTip", true);
    }
}
