/*
 * Formats elapsed time as unpadded hours:minutes:seconds:milliseconds, measured either from a past
 * DateTime to now or from a Stopwatch; only the last method adds the day count.
 */
using System;
using System.Diagnostics;

public static class TimeSpanExtensionMethods
{
    public static string GetTimeSpanString(this DateTime dateTime)
    {
        var span = DateTime.Now.Subtract(dateTime);
        // Whole days are dropped, so 26 hours and 5 minutes shows as "2:5:0:0".
        return string.Format("{0}:{1}:{2}:{3}", span.Hours, span.Minutes, span.Seconds, span.Milliseconds);
    }
    public static string GetTimeSpanString(this Stopwatch stopwatch)
    {
        var span = stopwatch.Elapsed;
        return string.Format("{0}:{1}:{2}:{3}", span.Hours, span.Minutes, span.Seconds, span.Milliseconds);
    }

    public static string GetTimeSpanStringAll(this Stopwatch stopwatch)
    {
        var span = stopwatch.Elapsed;
        return string.Format("\tDays:\t{0}, \tTime:\t{1}:{2}:{3}:{4}", span.Days, span.Hours, span.Minutes, span.Seconds, span.Milliseconds);
    }
}
