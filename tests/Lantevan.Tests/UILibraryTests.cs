/*
 * Tests the 2D UI library without a game session: each test gets a fresh engine, an empty touch
 * manager, a 1280 by 720 screen and a Camera2D fitted to a 480 by 854 design. Touch puts one
 * finger at a world point, converted to screen pixels by that camera, into Input.touches and steps
 * one frame so the touch manager routes it. Layout tests fill lists with Item, whose size the test
 * sets, so each position follows from known widths and heights.
 */
using UnityEngine;
using Xunit;

// The 2D UI library (002) through its own code: touch routing, list layout and scrolling, Camera2D.
public class UILibraryTests
{
	public class Item : UIContainerItem
	{
		public Vector2 size;

		public override Vector2 vectorSize
		{
			get { return size; }
		}
	}

	Camera2D mCamera;

	public UILibraryTests()
	{
		// xUnit builds a new instance per test, so this constructor clears the static engine,
		// touch and input state the last test left.
		Engine.Reset();
		TouchManager.Quit();
		Input.touches = null;
		Screen.width = 1280;
		Screen.height = 720;
		GameObject go = new GameObject("Camera2D");
		go.AddComponent<Camera>().orthographic = true;
		mCamera = go.AddComponent<Camera2D>();
		mCamera.designedWidth = 480;
		mCamera.designedHeight = 854;
		mCamera.DoFit();
	}

	Vector2 ScreenOf(Vector2 world)
	{
		return mCamera.camera.WorldToScreenPoint(world);
	}

	void Touch(TouchPhase phase, Vector2 world)
	{
		Touch touch = new Touch();
		touch.fingerId = 0;
		touch.phase = phase;
		touch.position = ScreenOf(world);
		Input.touches = new Touch[] { touch };
		Engine.Step();
	}

	T Make<T>(string name, Vector3 position, Vector2 size) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		T component = go.AddComponent<T>();
		go.GetComponent<Rectangle>().size = size;
		return component;
	}

	Item AddItem(UIContainer container, float width, float height)
	{
		Item item = new GameObject("item").AddComponent<Item>();
		item.size = new Vector2(width, height);
		item.transform.parent = container.transform;
		container.AddItem(item);
		return item;
	}

	[Fact]
	public void CropFitShowsTheDesignedWidthAcrossTheScreen()
	{
		mCamera.transform.position = new Vector3(10f, 20f, -100f);

		Vector3 bottomLeft = mCamera.camera.ScreenToWorldPoint(new Vector3(0f, 0f, 0f));
		Vector3 topRight = mCamera.camera.ScreenToWorldPoint(new Vector3(1280f, 720f, 0f));

		// Crop fit spreads the designed 854 across the 1280 pixels, 427 either side of the
		// camera's x of 10; the height is then 854 × 720 / 1280 = 480.375, centred on y 20.
		Assert.Equal(10f - 427f, bottomLeft.x, 2);
		Assert.Equal(10f + 427f, topRight.x, 2);
		Assert.Equal(854f * 720f / 1280f, topRight.y - bottomLeft.y, 2);
		Assert.Equal(20f, (topRight.y + bottomLeft.y) / 2f, 2);
	}

	[Fact]
	public void TouchClicksOnlyTheObjectUnderIt()
	{
		TouchableObject under = Make<TouchableObject>("under", new Vector3(100f, 50f, 0f), new Vector2(80f, 40f));
		TouchableObject beside = Make<TouchableObject>("beside", new Vector3(-100f, 50f, 0f), new Vector2(80f, 40f));
		int underClicks = 0, besideClicks = 0;
		under.SetClickEvent(() => underClicks++);
		beside.SetClickEvent(() => besideClicks++);
		Engine.Step();

		// The point (110, 60) is inside under, 100 ± 40 by 50 ± 20, and far from beside at x −100.
		Touch(TouchPhase.Began, new Vector2(110f, 60f));
		Touch(TouchPhase.Ended, new Vector2(110f, 60f));

		Assert.Equal(1, underClicks);
		Assert.Equal(0, besideClicks);
	}

	[Fact]
	public void FrontObjectThatTakesThePressHidesItFromTheOneBehind()
	{
		TouchableObject front = Make<TouchableObject>("front", new Vector3(0f, 0f, -1f), new Vector2(80f, 40f));
		TouchableObject back = Make<TouchableObject>("back", new Vector3(0f, 0f, 0f), new Vector2(200f, 100f));
		int frontClicks = 0, backClicks = 0;
		// The down handler makes front take the press, so back, larger and covering the same
		// point, gets no click.
		front.SetDownEvent(() => { });
		front.SetClickEvent(() => frontClicks++);
		back.SetClickEvent(() => backClicks++);
		Engine.Step();

		Touch(TouchPhase.Began, Vector2.zero);
		Touch(TouchPhase.Ended, Vector2.zero);

		Assert.Equal(1, frontClicks);
		Assert.Equal(0, backClicks);
	}

	[Fact]
	public void LandscapeListPacksItemsFromItsLeftEdge()
	{
		UILandscapeList list = Make<UILandscapeList>("list", new Vector3(200f, 0f, 0f), new Vector2(100f, 40f));
		Item first = AddItem(list.container, 10f, 20f);
		Item second = AddItem(list.container, 20f, 20f);

		// The 100-wide list's left edge is at −50: the 10-wide item centres at −45, the 20-wide
		// one spans −40 to −20 and centres at −30; the right offset, −20 − 50 = −70, is how far
		// the content ends short of the right edge.
		Assert.Equal(-45f, first.transform.localPosition.x, 3);
		Assert.Equal(-30f, second.transform.localPosition.x, 3);
		Assert.Equal(0f, list.leftOffset, 3);
		Assert.Equal(-70f, list.rightOffset, 3);
	}

	[Fact]
	public void LandscapeListDraggedPastItsLeftEdgeSpringsBack()
	{
		UILandscapeList list = Make<UILandscapeList>("list", new Vector3(200f, 0f, 0f), new Vector2(100f, 40f));
		list.gameObject.AddComponent<UILandscapeListDefalutController>();
		Item first = AddItem(list.container, 30f, 20f);
		AddItem(list.container, 30f, 20f);
		Engine.Step();

		Touch(TouchPhase.Began, new Vector2(200f, 0f));
		Touch(TouchPhase.Moved, new Vector2(230f, 0f));
		// A 30 drag to the right moves the left offset by 30; after release and 60 frames without
		// touches it is back at 0, with the 30-wide first item at −50 + 15 = −35.
		Assert.Equal(30f, list.leftOffset, 2);
		Touch(TouchPhase.Ended, new Vector2(230f, 0f));
		Input.touches = null;
		for (int i = 0; i < 60; i++)
		{
			Engine.Step();
		}

		Assert.Equal(0f, list.leftOffset, 3);
		Assert.Equal(-35f, first.transform.localPosition.x, 3);
	}

	[Fact]
	public void PortraitListStacksItemsFromItsTopEdge()
	{
		UIPortraitList list = Make<UIPortraitList>("list", new Vector3(0f, 100f, 0f), new Vector2(60f, 100f));
		Item first = AddItem(list.mLayoutContainer, 60f, 30f);
		Item second = AddItem(list.mLayoutContainer, 60f, 40f);

		// The list's top is 100 + 50 = 150: the 30-tall item centres at 135 and the 40-tall one
		// spans 120 to 80, centred at 100; 70 of content fits in 100, so progress stays 0.
		Assert.Equal(135f, first.transform.position.y, 3);
		Assert.Equal(100f, second.transform.position.y, 3);
		Assert.False(list.isOutOfTop);
		Assert.Equal(0f, list.progress);
	}
}
