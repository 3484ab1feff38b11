/*
 * Tracks a real-time budget across calls: CheckAndReset subtracts the time elapsed since the
 * previous call and returns true once the budget is spent, refilling it.
 */
using UnityEngine;

public class TimeSlicer {
	private float _allotment;
	private float _start;
	// How much time do we have left?
	private float _currentAllotment;

	public TimeSlicer(float allotment) {
		_allotment = allotment;
		Reset();
	}

	public bool CheckAndReset() {
		float now = Time.realtimeSinceStartup;
		_currentAllotment -= now - _start;
		_start = now;
		// With an allotment of 0.01 and calls 0.004 seconds apart, the third call returns true.
		bool next = _currentAllotment <= 0;
		if (next) {
			Reset();
		}
		return next;
	}

	private void Reset() {
		_start = Time.realtimeSinceStartup;
		_currentAllotment = _allotment;
	}
}
