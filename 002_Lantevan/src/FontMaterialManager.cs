/*
 * Pairs each font with a set of materials and copies the font's texture into those materials. It
 * can also look up the materials for a given font and list every font it holds. The shared
 * instance is loaded from Resources on first access and cached in a static field.
 */
using System;
using UnityEngine;


public class FontMaterialManager: ScriptableObject {

	private static FontMaterialManager instance;
	
	[Serializable]
	public class CustomFont {

		[SerializeField] private Font font;
		
		[SerializeField] private Material[] materials; // 可用的字体材质

        internal void Apply()
        {
            for (int i = 0; i < materials.Length; i++)
            {
                // Copies the font's own material texture (its glyph atlas) into each listed
                // material, so that text drawn with these materials samples that atlas.
                materials[i].mainTexture = font.material.mainTexture;
            }
        }

		public Material[] avaliableMaterials
		{
			get
			{
				return materials;
			}
		}

		public Font kFont
		{
			get
			{
				return font;
			}
		}
		
	}
	
    [SerializeField]
    CustomFont[] customFonts;

	public void Apply()
	{
		for (int i = 0; i < customFonts.Length; i++)
		{
			customFonts[i].Apply();
		}
	}

	public Material[] FindAvaliableMaterialsByFont(Font font) {
		for (int i = 0; i < customFonts.Length; i++)
		{
			// Fonts are compared with Unity's object equality, and the first matching entry wins.
			// When no entry matches, the method returns null, so callers must check the result.
			if (customFonts[i].kFont == font)
			{
				return customFonts[i].avaliableMaterials;
			}
		}

		return null;
	}

    public static FontMaterialManager kSharedInstance {
        get {
            
            if (instance == null)
            {
				// If no asset of this type exists at the path, Resources.Load returns null. The
				// field then stays null and the load is tried again on the next access.
				instance = Resources.Load("Font/FontMaterialManager", typeof (FontMaterialManager)) as FontMaterialManager;
            }
            return instance;
        }
    }

    public static string kResourcesPath
    {
        get
        {
            return kConstFont + "/FontMaterialManager";
        }
    }

    public static string kConstFont
    {
        get
        {
            return "Assets/Resources/Font";
        }
    }


	public Font[] GetFonts() {
		// The result lines up with customFonts: index i holds the font of entry i.
		Font[] fonts = new Font[customFonts.Length];

		for (int i = 0; i < customFonts.Length; i++)
		{
			fonts[i] = customFonts[i].kFont;
		}

		return fonts;
	}
}
