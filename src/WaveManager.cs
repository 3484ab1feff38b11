/*
 * Counts down TimeBetweenWaves seconds from Start, then bumps TotalWaves and raises NewWave once
 * and stops counting; a new countdown begins only when DefeatWave is called, after WaveDefeated
 * fires.
 */
using UnityEngine;

public class WaveManager : MonoSingleton<WaveManager>
{
	public float TimeBetweenWaves;

	/// <summary>
	/// The waves started so far.
	/// </summary>
	public int TotalWaves { get; private set; }

	public bool CountingDown { get; private set; }

	public float TimeToNextWave { get; private set; }

	public event Callback NewWave;
	public event Callback WaveDefeated;

	void Start()
	{
		CountDown();
	}

	void Update()
	{
		if (!CountingDown) return;
		TimeToNextWave -= Time.deltaTime;
		// A long frame can push TimeToNextWave below zero, and that surplus is dropped.
		if (TimeToNextWave > 0) return;
		CountingDown = false;
		TotalWaves++;
		if (NewWave != null) NewWave();
	}

	public void DefeatWave()
	{
		if (WaveDefeated != null) WaveDefeated();
		CountDown();
	}

	private void CountDown()
	{
		CountingDown = true;
		TimeToNextWave = TimeBetweenWaves;
	}
}
