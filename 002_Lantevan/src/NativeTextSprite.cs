/*
 * Lays out text with a Unity Font and hands per-glyph CharacterInfo to a TextMeshWrapper, which
 * builds the mesh. Assigning text is the one rebuild path: the fontStyle, fontSize and scale
 * setters, Awake and font texture rebuilds all reassign text to itself so glyph data is fetched
 * again. The dynamic-font flag chooses whether glyphs are requested at fontSize and fontStyle or
 * at the font's own settings. The width-limit methods measure glyphs the same way and assign their
 * result to text.
 */
using System;
using System.Text;
using UnityEngine;

[RequireComponent (typeof(TextMeshWrapper))]
[RequireComponent (typeof(MeshRenderer))]
[RequireComponent (typeof(MeshFilter))]
public class NativeTextSprite : MonoBehaviour
{
	private TextMeshWrapper _textMesh;
	
	public TextMeshWrapper textMesh
	{
		get
		{
			if (_textMesh == null) {
				_textMesh = GetComponent<TextMeshWrapper> ();
			}
			return _textMesh;
		}
	}
	
	public Shader shader
	{
		get
		{
			if (renderer.sharedMaterial == null) {
				return null;
			}
			return renderer.sharedMaterial.shader;
		}
	}

	[SerializeField]
	private Font _font;

	public Font font
	{
		get
		{
			return _font;
		}
		set
		{
			_font = value;
		}
	}

	[SerializeField]
	private FontStyle _fontStyle = FontStyle.Normal;
	
	public FontStyle fontStyle
	{
		get
		{
			return _fontStyle;
		}
		set
		{
			_fontStyle = value;
			text = text;
		}
	}
	
	[SerializeField]
	private int _fontSize = 20;

	public int fontSize
	{
		get
		{
			return _fontSize;
		}
		set
		{
			_fontSize = value;
			text = text;
		}
	}

	[SerializeField]
	private bool _dynamicFont = false;

	public bool dynamicFont
	{
		set
		{
			_dynamicFont = value;
		}
		get
		{
			return _dynamicFont;
		}
	}

	[SerializeField]
	private string _text = string.Empty;

	private CharacterInfo[][] _chars;
	
	public Material material
	{
		get
		{
			return renderer.sharedMaterial;
		}
		set
		{
			renderer.sharedMaterial = value;
		}
	}

	void Awake ()
	{
		// Builds the mesh from the serialized text on load; if no font is set, this only warns.
		text = text;
		if (font != null) {
			font.textureRebuildCallback += OnFontTextureRebuild;
		}
	}

	void OnDestroy()
	{
		if (font != null) {
			font.textureRebuildCallback -= OnFontTextureRebuild;
		}
	}

	void OnFontTextureRebuild()
	{
		// A rebuilt font texture moves the glyphs, so character info is fetched again and the mesh
		// is rebuilt.
		text = text;
	}

	public void ChangeMaterialTo(string materialName)
	{
		// Picks the first of the font's available materials whose name matches; with no list or no
		// match, the current material stays.
		Material[] materials = FontMaterialManager.kSharedInstance.FindAvaliableMaterialsByFont(font);
		if (materials == null)
			return;
		for (int i = 0; i < materials.Length; i++) {
			if (materials[i].name == materialName)
			{
				this.material = materials[i];
				return;
			}
		}
	}

	[SerializeField]
	private float _scale = 1;

	public  float scale
	{
		get
		{
			return _scale;
		}
		set
		{
			_scale = value;
			text = text;
		}
	}
	
	public float CalculateWidth (int start, int length, int line)
	{
		if (_chars == null) {
			return 0;
		}
		float width = 0;
		for (int i = start; i < start + length; i++) {
			// Reads the glyph widths stored by the text setter, so this measures the current text,
			// scaled the same way as MeasureWidth.
			width += _chars [line] [i].width * _scale;
		}
		return width;
	}
	
	public float MeasureWidth (string str)
	{
		if (str == null) {
			return 0;
		}

		// Glyphs are requested into the font texture first so that GetCharacterInfo can find them.
		if (_dynamicFont)
		{
			font.RequestCharactersInTexture(str, _fontSize, _fontStyle);
		}
		else
		{
			font.RequestCharactersInTexture(str);
		}
		
		CharacterInfo charInfo;
		float measuredWidth = 0;
		// Sums the scaled glyph widths, and characters the font lacks count as zero; for example,
		// widths 10 and 12 at scale 0.5 give 11.
		for (int i = 0; i < str.Length; i++) {
			bool hasCharInFont = dynamicFont ? font.GetCharacterInfo (str [i], out charInfo, _fontSize, _fontStyle) : font.GetCharacterInfo (str [i], out charInfo);
			if (hasCharInFont) {
				measuredWidth += charInfo.width * _scale;
			}
		}
		return measuredWidth;
	}
	
	public void SetClipTextWithLimitWidth (string str, float limitWidth)
	{
		if (str == null) {
			text = string.Empty;
			return;
		}

		if (_dynamicFont)
		{
			font.RequestCharactersInTexture(str, _fontSize, _fontStyle);
		}
		else
		{
			font.RequestCharactersInTexture(str);
		}
		float curWidth = 0;
		StringBuilder sb = new StringBuilder ();
		// Copies characters until the next one would pass the limit, then adds "..." and stops;
		// with widths of 10 and a limit of 25, "abcd" becomes "ab...". Characters missing from the
		// font are dropped.
		for (int i = 0; i < str.Length; i++) {
			CharacterInfo charInfo;
			bool hasCharInFont = dynamicFont ? font.GetCharacterInfo (str [i], out charInfo, _fontSize, _fontStyle) : font.GetCharacterInfo (str [i], out charInfo);

			float width = charInfo.width * _scale;
			if (hasCharInFont) {
				if (curWidth + width > limitWidth) {
					sb.Append ("...");
					this.text = sb.ToString ();
					return;
				} else {
					curWidth += width;
					sb.Append (str [i]);
				}
			}
		}
		this.text = sb.ToString ();
	}

	public void SetTextWithLimitWidth(string str, float limitWidth)
	{
		if (str == null) {
			text = string.Empty;
			return;
		}
		
		if (_dynamicFont)
		{
			font.RequestCharactersInTexture(str, _fontSize, _fontStyle);
		}
		else
		{
			font.RequestCharactersInTexture(str);
		}
		StringBuilder sb = new StringBuilder ();
		CharacterInfo charInfo;
		float curWidth = 0;
        // Words are split on single spaces only, so a newline inside a word counts toward that
        // word's width.
        string[] splited = str.Split(' ');
        float space = MeasureWidth(" ");
        for (int i = 0; i < splited.Length; i++)
        {
            string splitPart = splited[i];
            float width = MeasureWidth(splitPart);
            // A word wider than the limit is broken wherever the next glyph would overflow,
            // continuing from the current line width, and gets no trailing space.
            if (width > limitWidth)
            {
                for (int j = 0; j < splitPart.Length; j++)
                {
                    bool hasCharInFont = dynamicFont ? font.GetCharacterInfo(splitPart[j], out charInfo, _fontSize, _fontStyle) : font.GetCharacterInfo(splitPart[j], out charInfo);
                    float charWidth = charInfo.width * _scale;
                    if (hasCharInFont)
                    {
                        if (curWidth + charWidth > limitWidth)
                        {
                            sb.AppendLine();
                            curWidth = 0;
                        }
                        sb.Append(splitPart[j]);
                        curWidth += charWidth;
                    }
                }
            }
            else
            {
                // Trailing spaces are trimmed before the break. With a limit of 100, word widths
                // 40 and 50 and a space of 5, the line reaches 45 and then 100, so a third word of
                // width 10 would give 110 and move to a new line.
                if (curWidth + width > limitWidth)
                {
                    sb = new StringBuilder(sb.ToString().TrimEnd(' '));
                    sb.AppendLine();
                    curWidth = 0;
                }
                sb.Append(splitPart + " ");
                curWidth += width + space;

            }
        }
        this.text = sb.ToString().TrimEnd(' ');
    }

	public string text
	{
		get
		{
			return _text;
		}
		set
		{
			// Without a font, the call only warns and leaves the old text and mesh as they were.
			if (font == null) {
				Debug.LogWarning ("font is not assigned");
				return;
			}
			
			_text = value == null ? string.Empty : value;
			// Each line gets its own CharacterInfo row for the wrapper; null is stored as empty,
			// which gives one empty line.
			string[] lines = _text.Split (new string[] { "\n" }, StringSplitOptions.None);
			
			_chars = new CharacterInfo[lines.Length][];
			
			for (int i = 0; i < lines.Length; i++) {
				_chars [i] = new CharacterInfo[lines [i].Length];
				
				if (_dynamicFont) {
					font.RequestCharactersInTexture (lines [i], _fontSize, _fontStyle);
				} else {
					font.RequestCharactersInTexture (lines [i]);
				}
				
				for (int j = 0; j < lines [i].Length; j++) {
					if (dynamicFont) {
						font.GetCharacterInfo (lines [i] [j], out _chars [i] [j], _fontSize, _fontStyle);
					} else {
						font.GetCharacterInfo (lines [i] [j], out _chars [i] [j]);
					}
				}
			}
			
			textMesh.UpdateMesh (_chars, _scale);
		}
	}
}
