namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// K-line periods as the chart's currentKType holds them (the quote server's period codes,
    /// RequestNo.H5SDK_ENUM_PEROID_*); the server has no 3-minute period.
    /// </summary>
    public enum EKTypePeriodValue
    {
        Minutes1 = 1,
        Minutes5 = 2,
        Minutes15 = 3,
        Minutes30 = 4,
        Minutes60 = 5,
        Day = 6,
        Week = 7,
        Month = 8,
        Year = 9,
        Minutes3 = 10
    }
}
