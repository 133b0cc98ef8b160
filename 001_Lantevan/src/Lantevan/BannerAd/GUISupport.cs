using System.Collections;
using UnityEngine;

namespace Lantevan.BannerAd
{
	public static class GUISupport
	{
		//等待一段时间并且条件满足后淡出
		public static IEnumerator FadeInAndOut(float duration, System.Func<bool> condition)
		{
			// Waits duration seconds, then waits until condition returns true, then lowers
			// GUI.color alpha by 0.1 per frame, taking about ten frames to go from 1 to 0.
			// GUI.color is left at zero alpha on exit.
			float alpha = 1.0f;
			float time = 0;

			while (time < duration)
			{
				// Time.deltaTime follows Time.timeScale, so with timeScale 0 this wait never ends.
				time += Time.deltaTime;
				yield return 0;
			}
			// condition is polled once per frame and must not be null.
			while (!condition())
			{
				yield return 0;
			}
			while (alpha > 0)
			{
				alpha -= 0.1f;
				if (alpha < 0)
				{
					alpha = 0;
				}
				GUI.color = new Color(1, 1, 1, alpha);
				yield return 0;
			}
		}

		//创建按钮
		public static GUIButton CreateGUIButton()
		{
			return new GUIButton();
		}

		/// <summary>
		/// Draws the texture.
		/// </summary>
		/// <param name="tex">Tex.</param>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="scale">Scale.</param>
		public static void DrawTexture(Texture2D tex, float x, float y, float scale = 1)
		{
			// Size is the texture's pixel size times scale, with the top-left corner at x, y. A
			// 200x100 texture at 0.5 draws 100x50.
			GUI.DrawTexture(new Rect(x, y, tex.width * scale, tex.height * scale), tex);
		}

		/// <summary>
		/// Draws the texture.
		/// </summary>
		/// <param name="tex">Tex.</param>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="width">Width.</param>
		/// <param name="height">Height.</param>
		/// <param name="scale">Scale.</param>
		public static void DrawTexture(Texture2D tex, float x, float y, float width, float height, float scale = 1)
		{
			// scale multiplies only the size; x and y stay the top-left corner.
			GUI.DrawTexture(new Rect(x, y, width * scale, height * scale), tex);
		}

		/// <summary>
		/// Draws the texture middle.
		/// </summary>
		/// <param name="tex">Tex.</param>
		/// <param name="xMiddle">X middle.</param>
		/// <param name="yMiddle">Y middle.</param>
		/// <param name="widthSc">Width sc.</param>
		/// <param name="heightSc">Height sc.</param>
		public static void DrawTextureMiddle(Texture2D tex, float xMiddle, float yMiddle, float widthSc = 1, float heightSc = 1)
		{
			// Centers on the given point. A 200-wide texture at xMiddle 400 spans 300 to 500.
			float w = tex.width * widthSc;
			float h = tex.height * heightSc;

			GUI.DrawTexture(new Rect(xMiddle - w / 2.0f, yMiddle - h / 2.0f, w, h), tex);
		}

		/// <summary>
		/// Draws the texture middle with size.
		/// </summary>
		/// <param name="tex">Tex.</param>
		/// <param name="xMiddle">X middle.</param>
		/// <param name="yMiddle">Y middle.</param>
		/// <param name="width">Width.</param>
		/// <param name="height">Height.</param>
		/// <param name="uiScale">Ui scale.</param>
		public static void DrawTextureMiddleWithSize(Texture2D tex, float xMiddle, float yMiddle, float width, float height, float uiScale = 1)
		{
			// uiScale grows the rectangle around its center, not its corner.
			width *= uiScale;
			height *= uiScale;

			GUI.DrawTexture(new Rect(xMiddle - width / 2.0f, yMiddle - height / 2.0f, width, height), tex);
		}
	}
}
