/*
 * Returns the first font in fonts whose name matches exactly, or null if none does. instance is
 * set only when Awake runs.
 */
using UnityEngine;

public class CFontManager {

	public Font[] fonts;
	private CFontManager instance;

	public CFontManager() {}

	public CFontManager @get {
		get{ return instance; }
	}
		
	public void Awake()
	{
		instance = this;
	}

	public Font GetFont(string fontName) {

		foreach(Font font in fonts)
		{
			if (font.name == fontName) {
				return font;
			}
		}

		return null;
	}
}
