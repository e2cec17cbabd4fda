using UnityEngine;
using UnityEngine.UI;

public class WaterBarController : MonoBehaviour {

    /// <summary>
    /// Kept so OnDestroy can unsubscribe the same delegate from the static event.
    /// </summary>
    private HydrationController.HydrationLevelMonitor mHydrationLevelMonitorDelegate;

    public Scrollbar waterBar;

    public float remainingWater
    {
        get
        {
            // Exposed as 0-100 while stored as a 0-1 fraction clamped to that range, e.g. 150
            // stores 1.
            return 100f*_remainingWater;
        }
        set
        {
            _remainingWater = Mathf.Min(1f, Mathf.Max(0f, value / 100f));
        }
    }
    private float _remainingWater;

    //Cached Values
    public float changeSpeed = 100f;
    public float initWaterLevel = 100f;

    private float changeSize
    {
        get
        {
            return changeSpeed/100f;
        }
    }

    void Start () {
        // setup hydration listnea.
        mHydrationLevelMonitorDelegate = new HydrationController.HydrationLevelMonitor(OnHydrationChanged);
        HydrationController.OnHydrationLevelChanged += mHydrationLevelMonitorDelegate;
        remainingWater = initWaterLevel;
		// init calls aren't always recommended, but are done here to ready the UI to the correct state.
        // (it was being inited to zero).
        waterBar.size = _remainingWater;
    }
	
	void Update () {
        if (_remainingWater != waterBar.size)
        {
            // Moves the bar at changeSpeed percent per second; at 100 a full bar empties in one
            // second.
            float currentChange = changeSize*Time.deltaTime;
            float diff = Mathf.Abs(waterBar.size - _remainingWater);
            float direction = (waterBar.size < _remainingWater) ? 1 : -1;

            // Snap to the target when within one step so the bar never overshoots and jitters.
            if (diff > currentChange)
            {
                waterBar.size += direction*currentChange;
            }
            else
            {
                waterBar.size = _remainingWater;
            }
        }
    }

    void OnDestroy()
    {
        // Unsubscribing stops the static event from calling into a destroyed object.
        HydrationController.OnHydrationLevelChanged -= mHydrationLevelMonitorDelegate;
    }

    protected void OnHydrationChanged(float hydration, float maxHydration)
    {
        // basing this on the way the old code was doing it... 
        // hydration should be clamped to waterCapacity... this is just the way it was done...
        remainingWater = (hydration / maxHydration) * 100f;
    }

}
