/*
 * Shows a native Android alert dialog from Unity. The dialog is built on the Android UI thread,
 * and each button action is wrapped in a DialogInterface.OnClickListener proxy. The shown dialog
 * is handed back wrapped in AlertDialog so the caller can hide or dismiss it.
 */
using System;
using UnityEngine;

public class AndroidUI
{
    /// <summary>
    /// A button is added only when its action is non-null; its text is passed through unchecked.
    /// </summary>
    public class DialogSetting
    {
        public Action OnPositive;
        public Action OnNegitive;
        public string PositiveText;
        public string NegitiveText;
        public string Title;
    }

    public class AlertDialog
    {
        private AndroidJavaObject m_raw_dialog;

        internal AlertDialog(AndroidJavaObject raw_dialog)
        {
            m_raw_dialog = raw_dialog;
        }

        public void Hide()
        {
            m_raw_dialog.Call("hide");
        }

        public void Dismiss()
        {
            m_raw_dialog.Call("dismiss");
        }
    }

    public class OnClickListener : AndroidJavaProxy
    {
        Action m_callback;

        public OnClickListener(Action callback)
            : base("android.content.DialogInterface$OnClickListener")
        {
            m_callback = callback;
        }

        /// <summary>
        /// The clicked button index is ignored, because each listener is bound to exactly one
        /// action.
        /// </summary>
        private void onClick(AndroidJavaObject dialog, int whichButton)
        {
            if (m_callback != null)
                m_callback();
        }
    }

    /// <summary>
    /// The callback runs on the Android UI thread. The builder is disposed after show, but the
    /// returned dialog object stays alive inside the AlertDialog wrapper.
    /// </summary>
    public static void ShowExitDialog(DialogSetting setting, Action<AlertDialog> callback)
    {
        AndroidSystem.RunOnUiThread(() =>
        {
            using (AndroidJavaObject alert_builder = new AndroidJavaObject("android.app.AlertDialog$Builder", AndroidSystem.activity))
            {
                if (!string.IsNullOrEmpty(setting.Title))
                    alert_builder.Call<AndroidJavaObject>("setTitle", setting.Title);

                if (setting.OnPositive != null)
                    alert_builder.Call<AndroidJavaObject>("setPositiveButton", setting.PositiveText, new OnClickListener(setting.OnPositive));

                if (setting.OnNegitive != null)
                    alert_builder.Call<AndroidJavaObject>("setNegativeButton", setting.NegitiveText, new OnClickListener(setting.OnNegitive));

                AndroidJavaObject alert_dialog = alert_builder.Call<AndroidJavaObject>("show");

                callback(new AlertDialog(alert_dialog));
            }
        });

    }
}
