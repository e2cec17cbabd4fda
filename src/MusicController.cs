using UnityEngine;

/// <summary>
/// Keeps a single music object alive across scene loads.
/// </summary>
public class MusicController : MonoBehaviour
{
	private static MusicController gInstance;


	void Awake()
	{
		// Ensure all instances are culled aside from the one singleton entry
		if (gInstance != null && gInstance != this) 
		{
			Destroy(gameObject);
			return;
		}
		else
		{
			gInstance = this;
		}

		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
