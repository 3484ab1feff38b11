/*
 * Keeps named stats as doubles. GetStat converts one to the requested type, so 3.7 read as int
 * gives 4, and an unknown name gives the default.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

public class StatTracker
{
	[JsonInclude]
	private Dictionary<string, double> _stats = new Dictionary<string, double>();

	public T GetStat<T>(string name)
	{
		double value;
		return _stats.TryGetValue(name, out value) ? (T)Convert.ChangeType(value, typeof(T)) : default(T);
	}
}
