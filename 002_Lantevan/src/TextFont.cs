/*
 * Maps each character of the content string to a pixel frame in a texture of mWidth by mHeight,
 * and turns those frames into CharInfo values (a 0..1 frame plus pixel size) for building text
 * meshes. The lookup dictionary is not serialized, so it is rebuilt from mContent and mFrames in
 * OnEnable and after Apply.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextFont : ScriptableObject {
	[SerializeField]
	Material[] mMaterials;
	Dictionary<char,Rect> charFrameDict;
	
	[SerializeField]
	int mWidth;
	[SerializeField]
	int mHeight;
	[SerializeField]
	string mContent=string.Empty;
	[SerializeField]
	Rect[] mFrames = new Rect[0];

	public void Apply (char[] chars, Rect[] frames,Material[] materials,int width,int height)
	{
		mContent = new string (chars);
		mFrames = frames;
		mMaterials = materials;
		mWidth = width;
		mHeight = height;
		InitDictionary();

	}

	/// <summary>
	/// Content and frames are paired by index, so frames needs at least content.Length entries, and
	/// Dictionary.Add throws if a character appears twice.
	/// </summary>
	void InitDictionary(){
		charFrameDict = new Dictionary<char, Rect> ();
		for (int i = 0; i < mContent.Length; i++) {
			charFrameDict.Add(mContent[i],mFrames[i]);
		}
	}

	Dictionary<char, Rect> charFrameDictionary {
		get {
			if(charFrameDict == null){
				InitDictionary();
			}
			return charFrameDict;
		}
	}

	public string content{
		get{
			return mContent;
		}
	}

	public bool Contains(char c){
		return charFrameDict.ContainsKey(c);
	}
	public Vector2 GetSize(char key){
		if(!Contains(key)){
			return Vector2.zero;
		}
		Rect frame = charFrameDict[key];
		return new Vector2(frame.width,frame.height); 
	}

	public CharInfo GetCharInfo(char c){
		return new CharInfo(c,GetRatioFrame(c),GetSize(c));
	}

	public CharInfo[] GetCharInfos(string text){
		CharInfo[] infos = new CharInfo[text.Length];
		for (int i= 0; i < infos.Length; i++) {
			infos[i] = GetCharInfo(text[i]);
		}
		return infos;
	}

	/// <summary>
	/// Example: frame (64,32,16,16) in a 256x128 texture gives (0.25,0.25,0.0625,0.125). Characters
	/// not in the font give an all-zero rect here and a zero size from GetSize, so they add no
	/// width.
	/// </summary>
	public Rect GetRatioFrame(char key){
		if(!Contains(key)){
			return new Rect(0,0,0,0);
		}
		Rect frame = charFrameDict[key];
		return new Rect(frame.x / mWidth,frame.y/mHeight,frame.width/mWidth,frame.height/mHeight);
	}

	public Material[] materials{
		get{
			return mMaterials;
		}
	}

	public Shader[] shaders{
		get{
			Shader[] shaders = new Shader[materials.Length];
			for (int i = 0; i < materials.Length; i++) {
				shaders[i] = materials[i].shader;
			}
			return shaders;
		}
	}

	/// <summary>
	/// Materials are matched by shader name, not by reference; -1 means none matched.
	/// </summary>
	public int IndexOf(Shader shader){
		for (int i = 0; i < mMaterials.Length; i++) {
			if(mMaterials[i].shader.name == shader.name){
				return i;
			}
		}
		return -1;
	}

	void OnEnable(){
		InitDictionary();
	}

	public static float GetWidth(CharInfo[] parameter){
		float width = 0;
		for (int i = 0; i < parameter.Length; i++) {
			width += parameter[i].size.x;
		}
		return width;
	}
}

public struct CharInfo{
	public readonly Rect frame;
	public readonly Vector2 size;
	public readonly char character;

	public CharInfo(char c,Rect frame,Vector2 size){
		this.character = c;
		this.frame = frame;
		this.size = size;
	}
}
