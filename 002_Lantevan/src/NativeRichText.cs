/*
 * Word-wraps rich text on a TextMesh to a width limit while keeping markup tags out of the
 * measurement. A regex cuts the tags out and splits the text between them into words. FormatString
 * then inserts line breaks by measuring each word through the TextMesh renderer. Finally, each tag
 * is put back after the word that preceded it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

[RequireComponent (typeof(TextMesh))]
public class NativeRichText : MonoBehaviour
{
	private CharacterInfo[][] chars;
	
	private TextMesh textMesh
	{
		get
		{
			return GetComponent<TextMesh> ();
		}
	}

	private Font font
	{
		get
		{
			return textMesh.font;
		}
	}
	
	//split a string into a List, each item ends after one of the split characters
	List<string> Split (string str, HashSet<char> splitCharacters)
	{
		// Example: "a b\nc" split on space and newline gives "a ", "b\n" and "c"; an empty string
		// gives an empty list.
		List<string> list = new List<string> ();
		int lastSplitIndex = 0;
		for (int i = 0; i < str.Length; i++) {
			if (splitCharacters.Contains (str [i])) {
				list.Add (str.Substring (lastSplitIndex, i - lastSplitIndex + 1));
				lastSplitIndex = i + 1;
			}
		}
		if (lastSplitIndex < str.Length) {
			list.Add (str.Substring (lastSplitIndex, str.Length - lastSplitIndex));
		}
		return list;
	}

	public void SetRichTextWidthLimitWidth(string richText, float limitWidth)
	{
		Regex r = new Regex(@"\<.[^<>]*\>");
		string[] parts = r.Split(richText);
		MatchCollection matches = r.Matches(richText);  
		List<string> splittedText = new List<string>();
		List<int> tagIndexes = new List<int>();
		int tagIndex = 0;
		// A leading tag gets an empty placeholder word and an extra index entry so it is written
		// before any text; k later skips that extra entry.
		if(matches.Count > 0 && matches[0].Index == 0)
		{
			splittedText.Add(string.Empty);
			tagIndex++;
			tagIndexes.Add(0);
		}
		for(int i = 0; i < parts.Length; i++)
		{
			string part = parts[i];
			HashSet<char> splitCharacters= new HashSet<char>();
			splitCharacters.Add(' ');
			splitCharacters.Add('\n');
			List<string> list = Split(part, splitCharacters);
			splittedText.AddRange(list);
			tagIndex += list.Count;
			// Records the index of the last word of each part, the point after which the following
			// tag is written; for example, "a <b>bold</b> c" yields words "a ", "bold", " ", "c"
			// and indexes 0, 1, 3.
			tagIndexes.Add(tagIndex - 1);
		}

		List<string> strs = FormatString(splittedText, limitWidth);
		StringBuilder sb = new StringBuilder();
		int j = 0;
		int k = tagIndexes.Count - parts.Length;
		for(int i = 0 ; i < strs.Count; i++)
		{
			sb.Append(strs[i]);
			// FormatString returns exactly one string per input word, so these word indexes still
			// line up.
			while(j < matches.Count && tagIndexes[j + k] == i)
			{
				sb.Append(matches[j].Value);
				j++;
			}
		}
		textMesh.text = sb.ToString();
	}

	//format a list of string, each item is a word, and wrap it into lines that fit the max width
	public List<string> FormatString(List<string> strings, float maxWidth)
	{
		List<string> results = new List<string> ();
		CharacterInfo info;
		float currentWidth = 0;
		for (int i = 0; i < strings.Count; i++) {
			string str = strings [i];
			
			float width = MeasureWidth (str);
			// A word wider than the limit is broken per glyph, carrying currentWidth across words;
			// glyphs missing from the font are kept but add no width.
			if (width > maxWidth) {
				StringBuilder sb = new StringBuilder ();
				for (int j = 0; j < str.Length; j++) {
					bool hasKey = font.GetCharacterInfo (str [j], out info);
					float w = info.width;
					if (hasKey) 
					{
						if (currentWidth + w > maxWidth) {
							sb.AppendLine ();
							currentWidth = 0;
						}
						sb.Append (str [j]);
						currentWidth += w;
					}
					else
					{
						sb.Append (str [j]);
					}
					if (str [j] == '\n') {
						currentWidth = 0;
					}
				}
				results.Add (sb.ToString ());
			} else {
				if (currentWidth + width > maxWidth) {
					// The break goes onto the previous item rather than becoming a new one, which
					// keeps the one-result-per-word count.
					results [results.Count - 1] = results [results.Count - 1] + "\n";
					currentWidth = 0;
				}
				results.Add (str);
				currentWidth += width;
				if (str.EndsWith ("\n")) {
					currentWidth = 0;
				}
			}
			
		}
		return results;
	}
	
	public float CalculateWidth (int start, int length, int line)
	{
		if (chars == null) {
			return 0;
		}
		float width = 0;
		for (int i = start; i < start + length; i++) {
			width += chars [line] [i].width;
		}
		return width;
	}
	
	public Vector2 size
	{
		get
		{
            // Detaching from the parent and resetting scale makes the renderer bounds reflect the
            // unscaled text; parent and scale are restored afterwards.
            Vector3 oldScale = this.transform.localScale;
            Transform parent = this.transform.parent;
            this.transform.parent = null;
            this.transform.localScale = Vector3.one;
			Vector2 sizeDelta = (Vector2)renderer.bounds.size;
            transform.parent = parent;
            transform.localScale = oldScale;
			return sizeDelta;
		}
	}
	
	public float MeasureWidth (string str)
	{
		if (str == null) {
			return 0;
		}
		// Measures by swapping in the string as the TextMesh text, then puts the old text back.
		string oldPickStr = textMesh.text;
		textMesh.text = str;
		Vector2 size = this.size;
		textMesh.text = oldPickStr;
		return size.x;
	}
	
	[ContextMenu("test")]
	public void test()
	{
		Debug.Log(textMesh.text);
	}
}
