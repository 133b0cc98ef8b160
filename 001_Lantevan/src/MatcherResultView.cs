/*
 * Draws a match node of the bracket on top of the slot behaviour it inherits. It joins LeftChild
 * and RightChild with connector lines, shows the winner's avatar once a result is set, and carries
 * a replay button. A layout method places and scales the lines for the node's width and height.
 * SetStatus then colours the winning path, copies the winner and stores the status that the replay
 * button setters read. iTween calls CenterLineAnimation, OnReplayButtonFade and
 * OnReplayButtonDisable by name, so renaming them stops the animations.
 */
using UnityEngine;


public class MatcherResultView : EliminationTreeNode
{
	public TextureRegion UnDealBackGround;
	public TextureRegion WinnerBackGround;
	public TextureRegion WinningBackGround;
	public TextureRegion GreyBackGround;

	public enum Status
	{
		UnDeal,
		LeftWin,
		RightWin,
	}
	
	[SerializeField] private Sprite replayButton;
	public GameObject matchLine;
	[SerializeField] private Sprite leftLine;
	[SerializeField] private Sprite rightLine;
	[SerializeField] private Sprite bottomLine1;
	[SerializeField] private Sprite bottomLine2;
	[SerializeField] private Sprite topLine;
	[SerializeField] private GameObject replayBackground;

	/// <summary>
	/// Not serialized, so both children must be assigned from code before SetStatus is called with
	/// LeftWin or RightWin, or before SetSubmitStatus; both dereference them.
	/// </summary>
	[System.NonSerialized] public EliminationTreeNode LeftChild;
	[System.NonSerialized] public EliminationTreeNode RightChild;
	private Status status;

	public void InitialPosition(float width, float height)
	{
		bottomLine1.gameObject.SetActive(false);
		bottomLine2.gameObject.SetActive(false);
		this.replayButton.localPosition2D = new Vector3(0, -height * 2);
		Utils.SetLocalPosition(replayBackground, new Vector2(0, -height * 2));
		leftLine.localPosition2D = new Vector2(-width / 2 + 12.5f, 0);
		rightLine.localPosition2D = new Vector2(width / 2 - 12.5f, 0);
		topLine.localPosition2D = new Vector2(0, height - 12.5f);
		// Line scale is the length divided by 375 minus a constant; for example, width 150 gives
		// 0.4 - 0.0533 = 0.3467.
		leftLine.transform.localScale = new Vector3(width / 375f - 0.053333335f, 1, 1);
		rightLine.transform.localScale = new Vector3(width / 375f - 0.053333335f, 1, 1);
		topLine.transform.localScale = new Vector3(height * 2 / 375f + 0.013f - 0.06666667f, 1, 1);
	}

	public void FirstInitialBottomPosition(float width, float height)
	{
		this.replayButton.localPosition2D = new Vector3(0, -height);
		Utils.SetLocalPosition(replayBackground, new Vector2(0, -height));
		leftLine.localPosition2D = new Vector2(-width / 2, 0);
		rightLine.localPosition2D = new Vector2(width / 2, 0);
		topLine.localPosition2D = new Vector2(0, height / 2 - 12.5f);

		// Only this layout places the bottom lines, out at -width and +width and half the height
		// down.
		bottomLine1.localPosition2D = new Vector2(-width, -height / 2 + 12.5f);
		bottomLine2.localPosition2D = new Vector2(width, -height / 2 + 12.5f);

		leftLine.transform.localScale = new Vector3(width / 375f, 1, 1);
		rightLine.transform.localScale = new Vector3(width / 375f, 1, 1);
		topLine.transform.localScale = new Vector3(height / 375f + 0.01f - 0.06666667f, 1, 1);
		bottomLine1.transform.localScale = new Vector3(height / 375f + 0.01f - 0.06666667f, 1, 1);
		bottomLine2.transform.localScale = new Vector3(height / 375f + 0.01f - 0.06666667f, 1, 1);
	}

	public void InitialBottomPosition(float width, float height)
	{
		this.replayButton.localPosition2D = new Vector3(0, -height);
		Utils.SetLocalPosition(replayBackground, new Vector2(0, -height));
		leftLine.localPosition2D = new Vector2(-width / 2, 0);
		rightLine.localPosition2D = new Vector2(width / 2, 0);
		leftLine.transform.localScale = new Vector3(width / 375f, 1, 1);
		rightLine.transform.localScale = new Vector3(width / 375f, 1, 1);
		// A height of exactly 35 runs the centre lines from 1 down to 0, collapsing them; any
		// other height grows them from 0 to 1.
		if (height == 35f)
		{
			iTween.ValueTo(gameObject, iTween.Hash("time", 0.5f, "from", 1.0f, "to", 0.0f, "easytype", iTween.EaseType.linear, "onupdate", "CenterLineAnimation"));
		}
		else
		{
			iTween.ValueTo(gameObject, iTween.Hash("time", 0.5f, "from", 0.0f, "to", 1.0f, "easytype", iTween.EaseType.linear, "onupdate", "CenterLineAnimation"));
		}
	}

	public void SetStatus(Status s, bool winner = false, bool winning = false)
	{
		status = s;
		TextureRegion unDeal = UnDealBackGround;
		TextureRegion grey = GreyBackGround;
		TextureRegion win = WinnerBackGround;
		TextureRegion winnering = WinningBackGround;

		// winner takes precedence over winning, and with neither flag the played path is grey.
		TextureRegion deal = null;
		if (winner){
			deal = win;
		}
		else if (winning) {
			deal = winnering;
		}
		else {
			deal = grey;
		}

		// UnDeal draws every line with the undecided texture and hides the avatar. A win colours
		// the top line plus the winner's side and bottom lines, copies that child's avatar, level
		// and index here, and marks the other child eliminated.
		switch (s)
		{
		case Status.UnDeal:
			leftLine.SetImageRegion(unDeal);
			topLine.SetImageRegion(unDeal);
			rightLine.SetImageRegion(unDeal);
			bottomLine1.SetImageRegion(unDeal);
			bottomLine2.SetImageRegion(unDeal);
			UnknowVisible = true;
			break;
		case Status.LeftWin:
			leftLine.SetImageRegion(deal);
			topLine.SetImageRegion(deal);
			bottomLine1.SetImageRegion(deal);
			rightLine.SetImageRegion(unDeal);
			bottomLine2.SetImageRegion(unDeal);
			UnknowVisible = false;
			CloneFromAvatar(this.LeftChild);
			RightChild.IsEliminated = true;
			break;
		case Status.RightWin:
			leftLine.SetImageRegion(unDeal);
			topLine.SetImageRegion(deal);
			bottomLine1.SetImageRegion(unDeal);
			rightLine.SetImageRegion(deal);
			bottomLine2.SetImageRegion(deal);
			UnknowVisible = false;
			CloneFromAvatar(RightChild);
			LeftChild.IsEliminated = true;
			break;
		}
	}

	public bool replayButtonEnabled
	{
		set
		{
			// Without a result the button is hidden at once, whatever value is set. true shows it
			// and grows it from 0, while false shrinks it and deactivates it when the tween
			// completes.
			if (status == Status.UnDeal)
			{
				this.replayButton.gameObject.SetActive(false);
				return;
			}
			if (value == true)
			{
				this.replayButton.gameObject.SetActive(true);
				iTween.ValueTo(gameObject, iTween.Hash("time", 0.5f, "from", 0.0f, "to", 1.0f, "easytype", iTween.EaseType.linear,
					"onupdate", "OnReplayButtonFade"));
			}
			else
			{
				iTween.ValueTo(gameObject, iTween.Hash("time", 0.5f, "from", 1.0f, "to", 0.0f, "easytype", iTween.EaseType.linear,
					"onupdate", "OnReplayButtonFade", "oncomplete", "OnReplayButtonDisable"));
			}
		}
	}

	public void SetReplayButtonVisibleImmediate(bool v)
	{
		if (this.status == Status.UnDeal)
		{
			v = false;
		}
		this.replayButton.gameObject.SetActive(v);
	}

	public void SetReplayButtonEvent(System.Action onClick)
	{
		this.replayButton.touchableObject.SetClickEvent(onClick);
	}

	private void OnReplayButtonFade(float value)
	{
		// value runs from 0 to 1 over 0.5 s; the scale follows it and the rotation reaches 720
		// degrees, so 0.5 gives half size at 360.
		replayButton.transform.localScale = new Vector3(1f, 1f, 1f) * value;
		replayButton.transform.rotation = Quaternion.Euler(0, 0, 720f * value);
	}

	private void OnReplayButtonDisable()
	{
		replayButton.gameObject.SetActive(false);
	}

	public void CenterLineAnimation(float value)
	{
		// At value 0 the top line sits at y 4.5 and the bottom lines at y -4.5, with scale 0.0367.
		// At 1 each has moved 25 further out and the scale has risen by 50 / 375 to 0.17.
		topLine.localPosition2D = new Vector2(0, 4.5f) + new Vector2(0, value * 50 / 2);
		topLine.transform.localScale = new Vector3(0.03666666f, 1, 1) + new Vector3(50 * value / 375, 0, 0);
		bottomLine1.localPosition2D = new Vector2(-25, -4.5f) + new Vector2(0, -value * 50 / 2);
		bottomLine1.transform.localScale = new Vector3(0.03666666f, 1, 1) + new Vector3(50 * value / 375, 0, 0);
		bottomLine2.localPosition2D = new Vector2(25, -4.5f) + new Vector2(0, -value * 50 / 2);
		bottomLine2.transform.localScale = new Vector3(0.03666666f, 1, 1) + new Vector3(50 * value / 375, 0, 0);
	}

	public bool ReplayButtonColor
	{
		set
		{
			// true enables touch with the normal shader; false disables touch and switches to the
			// greyscale shader.
			replayButton.touchableObject.IsTouchEnable = value;
			if (value)
			{
				replayButton.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
			}
			else
			{
				replayButton.ChangeShaderTo("DragRacing/GreyScale");
			}
		}
	}

	public void SetSubmitStatus(bool left, bool right, bool on)
	{
		// Each child's away mark follows its flag. When on is true the join mark is its opposite,
		// so left = true and right = false give left away and right join. When on is false, no
		// join marks are shown.
		LeftChild.IsForceAway = left;
		RightChild.IsForceAway = right;

		if (on)
		{
			LeftChild.IsForceJoin = (!left);
			RightChild.IsForceJoin = (!right);
		}
		else
		{
			LeftChild.IsForceJoin = false;
			RightChild.IsForceJoin = false;
		}
	}
}
