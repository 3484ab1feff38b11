/// <summary>
/// Passes a flush request, with its count, on to AnalyticsService.
/// </summary>
public static class Analytics
{
	public static void FlushEvents(int count)
	{
		AnalyticsService.Flush(count);
	}
}
