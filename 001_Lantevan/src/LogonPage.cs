/*
 * Sets up the logon screen: finds the button and the two text inputs under this object and filters
 * what the email box accepts and displays. Escape goes back one scene. The logon button's click
 * handler has an empty body.
 */
using UnityEngine;

public class LogonPage : MonoBehaviour
{
	private UITextInput mEmailInput;
	private UITextInput mPasswordInput;

	private Sprite logonButton;
	
	private void Awake()
	{
		logonButton = transform.Find("LogonButton").GetComponent<Sprite>();
		logonButton.touchableObject.SetClickEvent(() => 
		{
		});
		
		mEmailInput = transform.Find("EmailBox").GetComponent<UITextInput>();
		mPasswordInput = transform.Find("PasswordBox").GetComponent<UITextInput>();
		
		// Only the email input is filtered; the handlers are removed again in OnDestroy.
		mEmailInput.delegateOnTextFilte += OnTextFilter;
		mEmailInput.delegateOnDisplayTextFilte += OnDisplayTextFilter;
	}
	
	private void OnDestroy()
	{
		mEmailInput.delegateOnTextFilte -= OnTextFilter;
		mEmailInput.delegateOnDisplayTextFilte -= OnDisplayTextFilter;
	}
	
	private string OnTextFilter(string v)
	{
		return StringFilterUtil.FilterString(v);
	}
	
	private string OnDisplayTextFilter(string v)
	{
		// Keeps the last 20 characters. For example, a 25-character address is shown from index 5
		// through 24, so the end of the text stays visible.
		int displayLength = 20;
		if (v.Length > displayLength)
		{
			return v.Substring(v.Length - displayLength, displayLength);
		}
		else
		{
			return v;
		}
	}
	
	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			SceneController.Back();
		}
	}
}
