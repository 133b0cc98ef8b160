/*
 * Text field that shows its text in a NativeTextSprite and edits it through the platform
 * touch-screen keyboard. A click sets mInput, which opens the keyboard and makes this field the
 * current input, closing whichever field held that role before. Update copies the keyboard's text
 * into mText each frame and ends input once the keyboard is no longer active. Text passes through
 * optional filter callbacks before it is stored and shown, and an empty field shows mDefaultText
 * while not editing.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;

[RequireComponent(typeof(TouchableObject))]
public class UITextInput : BaseMonoBehaviour {

    /// <summary>
    /// The field being edited, or null; the mInput setter keeps at most one.
    /// </summary>
    static UITextInput sSinlgeInstance;

    TouchScreenKeyboard mKeyboard;

    [SerializeField]
    TouchScreenKeyboardType mKeyBoardType;

    bool m_isOpen;

    public NativeTextSprite mDisplayText;

    public string mDefaultText = string.Empty;
    string m_text = string.Empty;

    public static UITextInput kCurrentInput
    {
        get
        {
            return sSinlgeInstance;
        }
    }
    
    public string mText
    {
        get
        {
            return m_text;
        }
        // Applies the text filter first and turns null into an empty string. It then stores and
        // displays the result and pulls the cursor back inside the text. Example: a cursor at 5
        // with new text of length 3 moves the cursor to 3.
        set
        {
            if (mOnTextFilte != null)
            {
                value = mOnTextFilte(value);
            }
            if (value == null)
            {
                value = string.Empty;
            }
            m_text = value;
            mDisplayTextContent = value;

            if (mCursor > m_text.Length) {
                mCursor = m_text.Length;
            }

            if (!mInput&&value == string.Empty)
            {
                mDisplayTextContent = mDefaultText;
            }

        }
    }

    /// <summary>
    /// Every write passes through the display filter, so the shown string may differ from mText.
    /// </summary>
    public string mDisplayTextContent
    {
        get
        {
            return mDisplayText.text;
        }
        set {
            if (mOnDisplayTextFilte != null) {
                value = mOnDisplayTextFilte(value);
            }
            mDisplayText.text = value;
        }
    }

    private Action<bool> mOnStatus;

	void Awake ()
    {
        touchableObject.SetDownEvent(() =>
        {
            return true;
        });
        touchableObject.SetClickEvent(() =>
        {
            // 输入框得到焦点
            mInput = true;
        });
        // Closing input at start shows mDefaultText while mText is empty, and fires any status
        // listeners already attached with false.
        mInput = false;
    }

    /// <summary>
    /// Removes every character outside U+0000–U+007F, leaving only ASCII.
    /// </summary>
    string FilterAscII(string content) {
        return System.Text.RegularExpressions.Regex.Replace(content, @"[^\u0000-\u007F]", string.Empty);
    }

    private Func<string, string> mOnTextFilte;
    private Func<string, string> mOnDisplayTextFilte;

    public event Func<string, string> delegateOnTextFilte
    {
        add
        {
            mOnTextFilte += value;
        }
        remove
        {
            mOnTextFilte -= value;
        }
    }

    public event Func<string, string> delegateOnDisplayTextFilte
    {
        add
        {
            mOnDisplayTextFilte += value;
        }
        remove
        {
            mOnDisplayTextFilte -= value;
        }
    }

    public event Action<bool> delegateStatus
    {
        add
        {
            mOnStatus += value;
        }
        remove
        {
            mOnStatus -= value;
        }
    }
//=================================================================
//=
//=                 public method
//=
//=================================================================
    /// <summary>
    /// 是否打开虚拟键盘输入并弹出虚拟键盘
    /// </summary>
    public bool mInput
    {
        get
        {
            return m_isOpen;
        }
        // Listeners hear the new state first. Opening closes the previous current field through
        // its own setter, shows the raw text, puts the cursor at the end and opens the keyboard
        // with the current text. Closing shows the default text when the field is empty, and
        // clears the current-field reference only if it points to this field.
        set
        {
            m_isOpen = value;
            if (mOnStatus != null) {
                mOnStatus(value);
            }
            if (value) // open
            {
                if (sSinlgeInstance != null && this != sSinlgeInstance)
                {
                    sSinlgeInstance.mInput = false;
                }
                sSinlgeInstance = this;

                mDisplayTextContent = m_text;
                
                SetCursoTo(mText.Length);

                mKeyboard = TouchScreenKeyboard.Open(mText, mKeyBoardType, false, false);
            }
            else
            {
                if (m_text == string.Empty)
                {
                    mDisplayTextContent = mDefaultText;
                }
                if (sSinlgeInstance == this)
                {
                    sSinlgeInstance = null;
                }
            }
        }
    }

    /// <summary>
    /// Cursor position in characters. The move methods and the mText setter keep it between 0 and
    /// mText.Length.
    /// </summary>
    int mCursor;

    void SetCursoTo(int index) {
        mCursor = index;
    }

    public void MoveCursoLeft() {
        if (mCursor > 0) {
            SetCursoTo(mCursor - 1);
        }
    }

    public void MoveCursoRight() {
        if (mCursor < mText.Length) {
            SetCursoTo(mCursor + 1);
        }
    }

    void PlayInputSound()
    {
        if (audio != null)
        {
            audio.Play();
        }
    }

    /// <summary>
    /// Polls the keyboard while input is open. Text changes go through the mText setter so the
    /// filters apply, and an inactive keyboard ends input. Nothing happens when no display sprite
    /// is assigned.
    /// </summary>
    void Update()
    {
        if (mInput)
        {
            if (mDisplayText == null)
                return;

            if (mKeyboard.text != mText)
            {
                mText = mKeyboard.text;
            }

            if (!mKeyboard.active)
            {
                mInput = false;
            }

        }
    }
}
