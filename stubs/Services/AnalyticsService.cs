// Stands in for the analytics service: nothing is sent.
public static class AnalyticsService
{
	public static void Flush(int count)
	{
	}
}
