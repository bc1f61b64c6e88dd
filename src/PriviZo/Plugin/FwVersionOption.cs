/*
 * Firmware version options, each with Description text for display. Values nest by version:
 * Android = 40000 covers all versions, 41000 is 1.x and 41150 is 1.5, while Oms = 50000 covers all
 * OMS versions.
 */
using System.ComponentModel;

namespace PriviZo.Plugin
{
    public enum FwVersionOption
    {
        [Description("Android所有版本")]
        Android = 40000,
        [Description("Android1.x")]
        Android_1 = 41000,
        [Description("Android1.5")]
        Android_1_5_0 = 41150,
        [Description("Android1.6")]
        Android_1_6_0 = 41160,
        [Description("Android2.x")]
        Android_2 = 42000,
        [Description("Android2.1")]
        Android_2_1_0 = 42210,

        [Description("Android2.2")]
        Android_2_2_0 = 42220,

        [Description("OMS的所有版本")]
        Oms = 50000,
    }
}
