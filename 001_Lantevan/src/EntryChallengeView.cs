/*
 * Slides a challenge entry button between x 500 off the right side and x 331 on screen; Start
 * leaves it inactive. The click handler does nothing, and tipNumber only toggles a tip sprite.
 */
using UnityEngine;
using Lantevan;


public class EntryChallengeView : BaseMonoBehaviour
{
	[SerializeField]
	private Sprite tipSprite;

    private void Awake()
    {
        touchableObject.SetClickEvent(delegate() { });

        var p = Camera2D.Instance.FitPosition(new Vector3(500, 121, -1));

        transform.localPosition = p;
    }

	private void OnDestroy()
	{
	
	}

    private void Start()
    {
        gameObject.SetActive(false);
    }

    public int tipNumber
    {
        set
        {
			// Any positive count shows the tip sprite, while zero or a negative value hides it.
			// The number itself is not displayed.
			tipSprite.gameObject.SetActive(value > 0);
        }
    }

    public void Show()
    {      
        gameObject.SetActive(true);
      
        var p = Camera2D.Instance.FitPosition(new Vector3(331, 121, -1));

        iTween.MoveTo(gameObject, iTween.Hash("islocal", true,
                                              "position", p,
                                              "time", 0.5f));
    }

    public void Hide()
    {               
        var p = Camera2D.Instance.FitPosition(new Vector3(500, 121, -1));

        iTween.MoveTo(gameObject, iTween.Hash("islocal", true,
                                              "position", p,
                                              "time", 0.5f,
                                              "oncomplete", "OnHideDone"));
    }

    /// <summary>
    /// iTween calls this by name through oncomplete once the slide-out finishes.
    /// </summary>
    private void OnHideDone()
    {
        gameObject.SetActive(false);
    }
}
