using UnityEngine;

/// <summary>
/// Fades a UI element in from fully transparent over 1/fadeSpeed seconds.
/// </summary>
public class FadeInScript : MonoBehaviour
{
	public float			fadeSpeed = 1.0f;
	private CanvasRenderer	_renderer;
	private float			_elapsed;


	// Use this for initialization
	void Start ()
	{
		_renderer = GetComponent<CanvasRenderer>();
		_elapsed = 0.0f;
		_renderer.SetAlpha(0.0f);
	}

	// Update is called once per frame
	void Update ()
	{
		_elapsed += Time.deltaTime;

		if (_renderer.GetAlpha() < 1)
		{
			// Lerp clamps its factor, so alpha reaches 1. For example, fadeSpeed 1 takes one
			// second.
			_renderer.SetAlpha(Mathf.Lerp(0, 1, (fadeSpeed*_elapsed)));
		}

	}
}
