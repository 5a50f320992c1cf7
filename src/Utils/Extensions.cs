namespace _obmerix.Utils.Extensions;

/// <summary>
/// Conversions between dates and Unix epoch milliseconds, as the routing service sends them.
/// </summary>
public static class Extensions
{
    public static DateTime ToDateTimeFromMillisec(this long millisec)
    {
        return DateTimeOffset.FromUnixTimeMilliseconds(millisec).UtcDateTime;
    }

    public static long ToUnixTimeMillisec(this DateTime date)
    {
        return new DateTimeOffset(date).ToUnixTimeMilliseconds();
    }
}
