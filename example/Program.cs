using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: loads the first scene (TitleScreen, or the one named), then reads lines of
/// "&lt;frames&gt; [key ...]", holds those keys for that many frames (50 frames are 1 s) and prints a report.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// The invariant culture keeps '.' as the decimal mark in every number printed, whatever
		// the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		GameScenes.Register();
		Host.Reset(args.Length > 0 ? args[0] : "TitleScreen");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			List<KeyCode> keys = new List<KeyCode>();
			// Zero frames only prints a report. The line is rejected at the first bad key.
			if (words.Length == 0 || !int.TryParse(words[0], out int frames) || frames < 0 || !words.Skip(1).All(w => Key(w, keys)))
			{
				Console.WriteLine($"can't read '{line}': expected <frames> [key ...], keys as in KeyCode");
				continue;
			}
			for (int i = 0; i < frames; i++)
			{
				Host.Frame(keys.ToArray());
			}
			Report();
		}
	}

	private static bool Key(string word, List<KeyCode> keys)
	{
		KeyCode key = KeyCode.None;
		// A leading digit is refused because Enum.TryParse also takes numbers. IsDefined refuses
		// values that no KeyCode names, such as combined names.
		bool known = !char.IsDigit(word[0]) && Enum.TryParse(word, out key) && Enum.IsDefined(key);
		keys.Add(key);
		return known;
	}

	private static void Report()
	{
		// At 0.02 s a frame, 75 frames print t=1.50s.
		Console.WriteLine($"t={Host.FrameCount * Host.FrameTime:0.00}s scene={UnityEngine.SceneManagement.SceneManager.GetActiveScene().name} state={GameStateController.CurrentState}");
		foreach (GameObject obj in Host.Objects)
		{
			Transform transform = obj.transform;
			string text = $"  {obj.name} {transform.position}";
			float angle = transform.rotation.eulerAngles.z;
			if (angle != 0)
			{
				text += $" angle {angle:0}";
			}
			// Vector3 != allows a 1e-5 tolerance, so a scale close enough to 1 is not printed.
			if (transform.localScale != new Vector3(1, 1, 1))
			{
				text += $" scale {transform.localScale}";
			}
			Renderer renderer = obj.GetComponent<Renderer>();
			Animator animator = obj.GetComponent<Animator>();
			if (renderer != null)
			{
				text += $" {(renderer.enabled ? "shown" : "hidden")} order {renderer.sortingOrder}";
			}
			if (animator != null && animator.parameterValues.Count > 0)
			{
				text += " " + string.Join(" ", animator.parameterValues.Select(p => $"{p.Key}={(p.Value is float f ? f.ToString("0.00") : p.Value)}"));
			}
			if (obj.GetComponent<Scrollbar>() is Scrollbar bar)
			{
				text += $" size {bar.size:0.000}";
			}
			if (obj.GetComponent<CanvasRenderer>() is CanvasRenderer canvas)
			{
				text += $" alpha {canvas.GetAlpha():0.00}";
			}
			Console.WriteLine(text);
		}
	}
}
