/*
 * Drives the club entry panel, which offers buttons to create a club and to open the club ranking.
 * Show fades in a blocking mask while sliding the discussion sprite down from above, with both
 * driven by one iTween value running from 0 to 1. Hide stops that tween and deactivates the panel.
 * The IsEnterActive and IsRankActive setters switch a button between a normal and a greyscale look
 * and turn its touch on or off.
 */
using UnityEngine;

public class ClubEntryPanelView : MonoBehaviour
{
        [SerializeField] private Sprite _enterButton;
        [SerializeField] private NativeTextSprite _enterButtonText;
        [SerializeField] private Sprite _rankButton;
        [SerializeField] private NativeTextSprite _rankButtonText;
		[SerializeField] private TouchableObject _mask;
		[SerializeField] private Sprite _discussion;

        void Awake()
        {
				_mask.SetDownEvent(()=>{
					return true;
				});
				
                _rankButton.touchableObject.SetClickEvent(() =>
                {
                        // Opens the club rank page on the DrawMulaChampion tab.
                        RankingController.currentTab = (int)RankingController.Category.DrawMulaChampion;
                        GaragePageController.ToPage(GaragePageController.PageType.ClubRank, false, null);
                });

                _enterButton.touchableObject.SetClickEvent(() =>
                {
                        // Creating a club needs at least 2 gold; with less, a gold dialog is shown
                        // instead of the create page.
                        if (UserProfile.Gold >= 2)
                        {
                                GaragePageController.ToPage(GaragePageController.PageType.ClubCreate, false, null);
                        }
                        else
                        {
                                DialogManager.LoadCreateClubByGold();
                        }
                });
        }

        public bool IsEnterActive
        {
                set
                {
                        if (value)
                        {
                                // DontRequireReceiver stops Unity from logging an error when no
                                // child handles ChangeShaderTo.
                                _enterButton.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
                                _enterButton.touchableObject.IsTouchEnable = true;
                                _enterButtonText.textMesh.Color = Color.white;
                        }
                        else
                        {
                                _enterButton.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
                                _enterButton.touchableObject.IsTouchEnable = false;
                                _enterButtonText.textMesh.Color = Color.grey;
                        }
                }
        }

        public bool IsRankActive
        {
                set
                {
                        if (value)
                        {
                                _rankButton.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
                                _rankButton.touchableObject.IsTouchEnable = true;
                                _rankButtonText.textMesh.Color = Color.white;
                        }
                        else
                        {
                                _rankButton.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
                                _rankButton.touchableObject.IsTouchEnable = false;
                                _rankButtonText.textMesh.Color = Color.grey;
                        }
                }
        }

        public void Show()
        {
				transform.localPosition = new Vector3(0f,0f,-10f);
                gameObject.SetActive(true);
                
				_mask.sprite.meshWrapper.alpha = 0f;
				_discussion.localPosition2D = new Vector2(0f,854f);
					                   
                iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.5f, "onupdate", "OnShowUpdate"));
        }

	    private void OnShowUpdate (float alpha)
	    {
				_mask.sprite.meshWrapper.alpha = alpha;
				// Moves the sprite from near the top to 25 units below centre: alpha 0 gives y
				// 829, 0.5 gives 402, and 1 gives -25. The first update therefore jumps from the
				// 854 set in Show to 829.
				_discussion.localPosition2D = new Vector2(0f, 854 - 854 * alpha - 25f);
	    }

        public void Hide()
        {
			// Hide has no animation; it cuts any running show tween and deactivates the panel at
			// once.
			iTween.Stop(gameObject);
			gameObject.SetActive(false);
        }
}
