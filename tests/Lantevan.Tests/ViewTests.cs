using System.Reflection;
using UnityEngine;
using Xunit;

public class ViewTests
{
	public ViewTests()
	{
		Engine.Reset();
	}

	static void SetField(object target, string name, object value)
	{
		target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
	}

	static TextureRegion Region()
	{
		TextureRegion region = ScriptableObject.CreateInstance<TextureRegion>();
		region.Init(new Texture2D(8, 8));
		return region;
	}

	// A glory view with two badges and five stars, as the prefab wires it.
	static GloryView NewGloryView(out Sprite badge, out TextureRegion[] badges, out Sprite[] stars)
	{
		GloryView view = new GameObject("GloryView").AddComponent<GloryView>();
		badge = new GameObject("Badge").AddComponent<Sprite>();
		badges = new TextureRegion[] { Region(), Region() };
		stars = new Sprite[GloryView.StarsPerBadge];
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i] = new GameObject("Star" + i).AddComponent<Sprite>();
		}
		SetField(view, "m_badge", badge);
		SetField(view, "m_badgeRegions", badges);
		SetField(view, "m_stars", stars);
		return view;
	}

	[Fact]
	public void GloryLevelPicksBadgeByFivesAndStarsWithinIt()
	{
		Sprite badge;
		TextureRegion[] badges;
		Sprite[] stars;
		GloryView view = NewGloryView(out badge, out badges, out stars);

		view.gloryID = 7;

		Assert.Same(badges[1], badge.m_TextureRegion);
		Assert.Equal(new[] { true, true, false, false, false }, System.Array.ConvertAll(stars, s => s.gameObject.activeSelf));
	}

	[Fact]
	public void GloryLevelZeroShowsNoBadgeAndNoStars()
	{
		Sprite badge;
		TextureRegion[] badges;
		Sprite[] stars;
		GloryView view = NewGloryView(out badge, out badges, out stars);
		view.gloryID = 3;

		view.gloryID = 0;

		Assert.Null(badge.m_TextureRegion);
		Assert.All(stars, s => Assert.False(s.gameObject.activeSelf));
	}
}
