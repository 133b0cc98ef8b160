/*
 * Renders text in a TextFont through a TextMeshWrapper: setting text splits it on "\n", asks the
 * font for the CharInfo of each line and hands all lines to the wrapper to rebuild the mesh.
 * Materials come from the font's material list, chosen by index or by shader path. Awake assigns
 * text to itself so the serialized string is built into a mesh when the object loads.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer), typeof(TextMeshWrapper), typeof(MeshFilter))]
public class TextSprite : BaseMonoBehaviour
{
	private TextMeshWrapper m_MeshWarpper;

	public TextMeshWrapper meshWapper
	{
		get
		{
			if (m_MeshWarpper == null)
			{
				m_MeshWarpper = GetComponent<TextMeshWrapper>();
			}
			return m_MeshWarpper;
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
	private TextFont m_Font;

	public TextFont font
	{
		get
		{
			return m_Font;
		}
		
		set
		{
			m_Font = value;
			// Replacing the font also puts its first material on the renderer.
			ChangeShaderTo(0);
		}
	}
	
	[SerializeField]
	private string m_Text = string.Empty;
	
	public string text
	{
		get
		{
			return m_Text;
		}
		
		set
		{
			m_Text = value;
			
			// StringSplitOptions.None keeps empty lines, so "a\n\nb" gives three lines with an
			// empty middle one.
			string[] splitArray = m_Text.Split(new string[]{"\n"}, System.StringSplitOptions.None);
			
			CharInfo[][] charsLine = new CharInfo[splitArray.Length][];
			
			for (int i = 0; i < splitArray.Length; i++)
			{
				charsLine[i] = m_Font.GetCharInfos(splitArray[i]);
			}
			meshWapper.UpdateMesh(charsLine);
		}
	}
	
	public bool ChangeShaderTo(string path)
	{
		Shader shader = Shader.Find(path);
		
		if (shader == null)
		{
			return false;
		}
		
		int index = m_Font.IndexOf(shader);
		
		if (index < 0)
		{
			return false;
		}
		
		ChangeShaderTo(index);
		
		return true;
	}

	public void ChangeShaderTo(int index)
	{
		renderer.material = m_Font.materials[index];
	}

	public Color color
	{
		get
		{
			return meshWapper.Color;
		}
		set
		{
			meshWapper.Color = value;
		}
	}

	private void Awake()
	{
		text = text;
	}
}
