/*
 * Draws an immediate-mode image button that must be called from OnGUI every frame and returns true
 * on the frame a press completes. The mouse position is flipped to a top-left origin and mapped
 * through the inverse GUI.matrix so hits stay correct when the GUI is scaled. A press arms only
 * when the button goes down inside the bounds; while held, moving outside disarms it, and the
 * release frame reports the press. The overloads differ only in sizing: the texture's own size or
 * the given width and height.
 */
using UnityEngine;

namespace Lantevan.BannerAd
{
	public class GUIButton 
	{
		public GUIButton ()
		{

		}
		
		/// <summary>
		/// Held per instance, so each on-screen button needs its own GUIButton.
		/// </summary>
		private bool _mouseDown = false;

		public bool OnGUI (Texture2D texture, Texture2D textureHover, float x, float y)
		{
			Texture2D currentTexture = texture;
			if(Input.GetMouseButton(0))
			{
				float mouseX = Input.mousePosition.x;
				float mouseY = Screen.height-Input.mousePosition.y;
				
				Vector3 adjustXY = GUI.matrix.inverse.MultiplyPoint(new Vector3(mouseX,mouseY,1));
				mouseX = adjustXY.x;
				mouseY = adjustXY.y;
				
				// Bounds are exclusive: with x 10 and a 100-pixel-wide texture, only mouse x
				// strictly between 10 and 110 counts.
				if(mouseX>x && mouseX < x + texture.width
						&& mouseY>y && mouseY < y+ texture.height)
				{
					if(!_mouseDown && Input.GetMouseButtonDown(0))
					{
						_mouseDown = true;
					}
					currentTexture = textureHover;
				}
			}
			bool isPress = false;
			if(_mouseDown)
			{
				if(Input.GetMouseButtonUp(0))
				{
					_mouseDown = false;
					isPress = true;
				}
				if(currentTexture == texture)
				{
					_mouseDown =false;
				}
			}
			
			GUI.DrawTexture(new Rect(x,y,currentTexture.width,currentTexture.height),currentTexture);
			return isPress;
		}

		
		public bool OnGUI (Texture2D texture, Texture2D textureHover, float x, float y, float width, float height)
		{
			Texture2D currentTexture = texture;
			if(Input.GetMouseButton(0))
			{
				float mouseX = Input.mousePosition.x;
				float mouseY = Screen.height-Input.mousePosition.y;
				
				Vector3 adjustXY = GUI.matrix.inverse.MultiplyPoint(new Vector3(mouseX,mouseY,1));
				mouseX = adjustXY.x;
				mouseY = adjustXY.y;
				
				if(mouseX>x && mouseX < x + width
						&& mouseY>y && mouseY < y+ height)
				{
					if(!_mouseDown && Input.GetMouseButtonDown(0))
					{
						_mouseDown = true;
					}
					currentTexture = textureHover;
				}
			}
			bool isPress = false;
			if(_mouseDown)
			{
				if(Input.GetMouseButtonUp(0))
				{
					_mouseDown = false;
					isPress = true;
				}
				if(currentTexture == texture)
				{
					_mouseDown =false;
				}
			}
			
			GUI.DrawTexture(new Rect(x,y,width,height),currentTexture);
			return isPress;
		}
		
	}
}
