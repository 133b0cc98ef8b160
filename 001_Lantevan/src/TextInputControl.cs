/*
 * Changes an input box's background and text colour when the input's status changes.
 * RequireComponent ensures the Sprite and UITextInput it uses are present.
 */
using UnityEngine;

[RequireComponent(typeof(Sprite), typeof(UITextInput))]
public class TextInputControl : BaseMonoBehaviour {

	public TextureRegion textInputBg;
	public TextureRegion textInputBg2;

	// Use this for initialization
	void Awake () {
	
		UITextInput textInput = GetComponent<UITextInput>();
		// Enabled shows textInputBg with green text. Disabled shows textInputBg2 with grey text if
		// the field is empty, green otherwise.
		textInput.delegateStatus += (bool enable) => {

            if(enable)
            {
                sprite.SetImageRegion(textInputBg);
                textInput.mDisplayText.textMesh.Color = Color.green;
            }
            else
            {
                sprite.SetImageRegion(textInputBg2);
                if(textInput.mText == string.Empty)
                {
                    textInput.mDisplayText.textMesh.Color = Color.grey;
                }
                else
                {
                    textInput.mDisplayText.textMesh.Color = Color.green;
                }
            }
		};
	}

}
