// Stand-in for the Java side of two Android device calls: the AlertDialog that AndroidUI builds (it keeps its
// buttons' listeners, and a press runs one) and the image picker the profile's avatar upload opens (it answers at
// once with a blank picture).
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace android.app
{
	public class AlertDialog
	{
		public const int BUTTON_POSITIVE = -1;
		public const int BUTTON_NEGATIVE = -2;

		// The dialog on the screen, or null.
		public static AlertDialog shown;

		public readonly string title;
		readonly AndroidJavaProxy mPositive;
		readonly AndroidJavaProxy mNegative;

		AlertDialog(string title, AndroidJavaProxy positive, AndroidJavaProxy negative)
		{
			this.title = title;
			mPositive = positive;
			mNegative = negative;
			shown = this;
		}

		/// <summary>
		/// The player presses a button: the dialog closes and the button's listener is called, as
		/// Java calls an AndroidJavaProxy.
		/// </summary>
		public void Press(int which)
		{
			AndroidJavaProxy listener = which == BUTTON_POSITIVE ? mPositive : mNegative;
			dismiss();
			if (listener != null)
			{
				MethodInfo onClick = listener.GetType().GetMethod("onClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				onClick.Invoke(listener, new object[] { null, which });
			}
		}

		void hide()
		{
			dismiss();
		}

		void dismiss()
		{
			if (shown == this)
			{
				shown = null;
			}
		}

		public class Builder
		{
			string mTitle;
			AndroidJavaProxy mPositive;
			AndroidJavaProxy mNegative;

			public Builder(AndroidJavaObject context)
			{
			}

			AndroidJavaObject setTitle(string title)
			{
				mTitle = title;
				return null;
			}

			AndroidJavaObject setPositiveButton(string text, AndroidJavaProxy listener)
			{
				mPositive = listener;
				return null;
			}

			AndroidJavaObject setNegativeButton(string text, AndroidJavaProxy listener)
			{
				mNegative = listener;
				return null;
			}

			AndroidJavaObject show()
			{
				return new AndroidJavaObject(typeof(AlertDialog).FullName, mTitle, mPositive, mNegative);
			}
		}
	}
}

namespace com.lantevan.unityimagepicker_android
{
	public static class ImagePicker
	{
		static int sWidth = 128;
		static int sHeight = 128;

		static void setResultImageSize(int width, int height)
		{
			sWidth = width;
			sHeight = height;
		}

		// The picked picture, blank and of the result size, is written to the folder under the file name, and the
		// game's picker object is told its path.
		static void open(string path, string fileName)
		{
			Directory.CreateDirectory(path);
			string file = Path.Combine(path, fileName);
			File.WriteAllBytes(file, new Texture2D(sWidth, sHeight).EncodeToPNG());
			foreach (MonoBehaviour picker in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (picker.gameObject.name == "ImagePickerObject")
				{
					picker.gameObject.SendMessage("OnPickerResult", file);
					return;
				}
			}
		}

		static void handleOnActivityResult(int requestCode, int resultCode, AndroidJavaObject data)
		{
		}
	}
}
