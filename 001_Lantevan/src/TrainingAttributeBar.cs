/*
 * Shows one labelled numeric attribute as a value label and a bar whose UV width is value divided
 * by a maximum. SetValue sets both at once. StartChageValueTo reads the number currently shown
 * back from the label and tweens the label and bar with iTween over one second. It also flashes an
 * up or down arrow, coloured by the ArrowColor set beforehand. iTween finds the private handlers
 * below by method name, so each name must match its string.
 */
using System.Linq;

using UnityEngine;

public class TrainingAttributeBar : MonoBehaviour
{
    /// <summary>
    /// Chooses which arrow direction is drawn green; the other direction is drawn red.
    /// </summary>
    public enum ArrowColor
    {
        UpGreenDownRed,
        UpRedDownGreen,
    }

    public TextureRegion imageUpArrow;
    public TextureRegion imageDownArrow;

    [SerializeField]
    private NativeTextSprite labelName;
    [SerializeField]
    private NativeTextSprite labelValue;

    [SerializeField]
    private Sprite progressSpirit;
    [SerializeField]
    private Sprite arrowSprite;

    private ArrowColor arrowColor;

    private void Awake()
    {
        arrowSprite.gameObject.SetActive(false);
    }
    
    public string name
    {
        set
        {
            this.labelName.text = value.ToString();
        }
    }

    public ArrowColor ArrowColors
    {
        set
        {
            arrowColor = value;
        }
    }

    public void SetValue(int value, int fullValue)
    {
        this.labelValue.text = value.ToString();
        // Multiplying by 1.0f forces float division: 750 of 1500 gives a UV width of 0.5, which
        // shows the left half of the bar texture.
        this.progressSpirit.meshWrapper.uv = new Rect(0, 0, value * 1.0f / fullValue, 1);
    }    

    public float alpha
    {
        set
        {
            this.labelName.textMesh.alpha = value;
            this.labelValue.textMesh.alpha = value;
            this.progressSpirit.transform.parent.GetComponent<RectMesh>().alpha = value;
            this.progressSpirit.meshWrapper.alpha = value;

        }
    }

    public void StartChageValueTo(int value,int maxValue)
    {
        // The animation starts from whatever number the label shows, so SetValue or an earlier
        // animation must already have put a parseable integer there.
        float oldValue = int.Parse(labelValue.text);

        if (oldValue == value)
            return;

        iTween.ValueTo(this.gameObject, iTween.Hash("from", oldValue, "to", value, "time", 1, "easetype", iTween.EaseType.linear,
             "onupdate", "OnNumberValueTo"));


        if (Mathf.Abs(value - oldValue) < 0.1)
        {
            oldValue -= Mathf.Sign(value - oldValue) * 0.1f;

            if (oldValue < 0)
                oldValue = 0;
        }

        iTween.ValueTo(this.gameObject, iTween.Hash("from", oldValue / maxValue, "to", value * 1.0f / maxValue, "time", 1, "easetype", iTween.EaseType.linear,
            "onupdate", "OnBarValueTo"));

        arrowSprite.gameObject.SetActive(true);
        // Equal values already returned above, so the else branch only handles decreases.
        if (value > oldValue)
        {        
            arrowSprite.SetImageRegion(imageUpArrow);
            if (arrowColor == ArrowColor.UpGreenDownRed)
                arrowSprite.meshWrapper.Color = Color.green;
            else
                arrowSprite.meshWrapper.Color = Color.red;            
        }
        else
        {
            arrowSprite.SetImageRegion(imageDownArrow);
            if (arrowColor == ArrowColor.UpGreenDownRed)
                arrowSprite.meshWrapper.Color = Color.red;
            else
                arrowSprite.meshWrapper.Color = Color.green;
        }

        // Counting from 0 to 5 in one second drives OnArrowFlashUpdate through two and a half
        // blink cycles.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 5, "time", 1, "easetype", iTween.EaseType.linear,
            "onupdate", "OnArrowFlashUpdate" , "oncomplete","OnArrowFlashComplete"));
      
    }

    private void OnArrowFlashUpdate(float value)
    {
        // Maps the 0..5 count to a triangle wave: 0 gives alpha 1, 1 gives 0, and 2.5 gives 0.5. A
        // count of 5 ends at alpha 0, so the arrow is invisible when the flash finishes.
        value %= 2;
        arrowSprite.meshWrapper.alpha = Mathf.Abs( value - 1);
    }

    private void OnArrowFlashComplete()
    {
        arrowSprite.gameObject.SetActive(true);
    }

    private void RoutineArrowFlash(bool onoff)
    {
        arrowSprite.gameObject.SetActive(true);
    }

    private void OnNumberValueTo(float value)
    {
        labelValue.text = ((int)value).ToString();
    }

    private void OnBarValueTo(float value)
    {
        this.progressSpirit.meshWrapper.uv = new Rect(0, 0, value, 1);
    }
}
