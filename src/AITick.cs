/*
 * Throttles a repeating action: ShouldTick returns true once the shared clock reaches the
 * deadline, then moves it forward by tickTime plus optional random jitter.
 */
using UnityEngine;
[System.Serializable]
public class AITick {
	// variables
	public float tickTime = 0.3f;
	public float randomRange;
	
	[System.NonSerialized]
	private float _nextTickTime;
	
	public AITick() {
		
	}
	
	public AITick(float time, float range) {
		tickTime = time;
		randomRange = range;
	}
	
	public float NextTickTime {
		get {
			return _nextTickTime;
		}
		set {
			// Value is a delay from now, not an absolute time.
			_nextTickTime = FTCore.Instance.Time + value;
		}
	}
	
	public void RandomStartTime ()
	{
		_nextTickTime = FTCore.Instance.Time + Random.Range(0, tickTime);
	}
	
	public bool ShouldTick () {
		float time = FTCore.Instance.Time;
		bool tick = _nextTickTime <= time;
		if(tick) {
			// Reschedules from now, so a late call ticks once instead of catching up.
			_nextTickTime = time + tickTime;
			if(randomRange != 0.0F) {
				_nextTickTime += Random.Range(0, randomRange);
			}
		}
		return tick;
	}
}
