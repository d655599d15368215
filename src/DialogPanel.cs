using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Story dialogue over a background picture: speaker name plate, text, a portrait on each side, a
/// white flash and a fade-out of the background.
/// </summary>
public class DialogPanel : AnimatedPanel
{
	private static DialogPanel _instance;

	[SerializeField]
	UITexture background = null;
	[SerializeField]
	List<Texture> backgrounds = new List<Texture>();
	[SerializeField]
	GameObject namePlate = null;
	[SerializeField]
	UILabel nameLabel = null;
	[SerializeField]
	UILabel textLabel = null;
	[SerializeField]
	UITexture leftCharacter = null;
	[SerializeField]
	UITexture rightCharacter = null;
	/// <summary>
	/// Portraits, found by name.
	/// </summary>
	[SerializeField]
	List<Texture> portraits = new List<Texture>();
	[SerializeField]
	UITexture whiteout = null;
	[SerializeField]
	float fadeTime = 1f;

	private bool tapped;

	public static DialogPanel instance
	{
		get { return FindInstance(ref _instance); }
	}

	private void Awake()
	{
		_instance = this;
	}

	/// <summary>
	/// Shows the picture at idx (an index outside the list keeps the current one) at full alpha, clear of the white overlay.
	/// </summary>
	public static void SetBackground(int idx)
	{
		DialogPanel panel = instance;
		if (idx >= 0 && idx < panel.backgrounds.Count)
			panel.background.mainTexture = panel.backgrounds[idx];
		panel.background.alpha = 1f;
		panel.whiteout.alpha = 0f;
	}

	public static void ShowName()
	{
		instance.namePlate.SetActive(true);
	}

	public static void HideName()
	{
		instance.namePlate.SetActive(false);
	}

	public static void HideCharacters()
	{
		instance.leftCharacter.gameObject.SetActive(false);
		instance.rightCharacter.gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the line and ends when the player taps (OnClick).
	/// </summary>
	public static IEnumerator WaitDisplay(string speaker, string text, string portraitFile, bool rightSide)
	{
		return instance.Display(speaker, text, portraitFile, rightSide);
	}

	/// <summary>
	/// Brings the white overlay to alpha over time seconds.
	/// </summary>
	public static IEnumerator Whiteout(float time, float alpha)
	{
		return instance.Fade(instance.whiteout, alpha, time);
	}

	/// <summary>
	/// Fades the background at backgroundIdx out over fadeTime.
	/// </summary>
	public static IEnumerator FadeOut(int backgroundIdx)
	{
		SetBackground(backgroundIdx);
		return instance.Fade(instance.background, 0f, instance.fadeTime);
	}

	public void OnClick()
	{
		tapped = true;
	}

	private IEnumerator Display(string speaker, string text, string portraitFile, bool rightSide)
	{
		nameLabel.text = speaker;
		textLabel.text = text;
		Texture portrait = portraits.Find(p => p != null && p.name == portraitFile);
		if (portrait != null)
		{
			UITexture side = rightSide ? rightCharacter : leftCharacter;
			side.mainTexture = portrait;
			side.gameObject.SetActive(true);
		}

		tapped = false;
		while (!tapped)
			yield return null;
	}

	private IEnumerator Fade(UITexture widget, float to, float time)
	{
		float from = widget.alpha;
		for (float t = 0; t < time; t += Time.deltaTime)
		{
			widget.alpha = Mathf.Lerp(from, to, t / time);
			yield return null;
		}
		widget.alpha = to;
	}
}
