// A stand-in for the Unity engine's UI: the scrollbar, written from what src/ calls.
using System;

namespace UnityEngine.UI
{
	/// <summary>
	/// A bar whose size is kept within 0..1.
	/// </summary>
	public class Scrollbar : Component
	{
		private float _size;

		public float size
		{
			get { return _size; }
			set { _size = Math.Clamp(value, 0f, 1f); }
		}
	}
}
