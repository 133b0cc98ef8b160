/*
 * Draws one car attribute row: a name label, a value bar filled to value/MaxValue, and an optional
 * trend strip showing how much a change would raise or lower that value. SetValue must run before
 * SetTrending, because the strip is placed from the stored Value and MaxValue. SetTrendingType
 * decides whether a rise is drawn red or green.
 */
using System;
using UnityEngine;

public class CarAttributeItem : BaseMonoBehaviour {
	
	public TextureRegion NormalEnd;
	[SerializeField]
	TextureRegion NormalTrending;
	[SerializeField]
	public TextureRegion NormalTrendingEnd;
	
	
	
	[SerializeField]
	Sprite RateBack;
	
	[SerializeField]
	NativeTextSprite NameTextMesh;
	
	[SerializeField]
	NativeTextSprite ValueTextMesh;
	
	[SerializeField]
	Sprite TrendingBack;
	[SerializeField]
	Sprite TrendingValue;
	
	int Value;
	int MaxValue;
	
	[SerializeField]
	TextureRegion MadRedEnd;
	
	[SerializeField]
	TextureRegion MadRedTrending;
	
	/// <summary>
	/// Picks the colour meaning. With UpRedDownGreen a positive rate is red; with UpGreenDownRed it
	/// is green.
	/// </summary>
	TrendingType _trendingType = TrendingType.UpRedDownGreen;
	
	public enum TrendingType
	{
		UpGreenDownRed,
		UpRedDownGreen
	}
	
	void Awake(){
	}
	
	public void SetName( string name )
    {
		NameTextMesh.text = name;
		NameTextMesh.GetComponent<TextScaleFit>().Fit();
	}
	
	public void SetTrendingType( TrendingType type )
    {
		_trendingType = type;
	}
	
	public void SetValue( int value, int MaxValue )
    {
		Value = value;
		this.MaxValue = MaxValue;
		ValueTextMesh.text = value.ToString();
		// Only the U width of the bar changes. For example, value 60 with MaxValue 120 shows the
		// left half of the texture.
		RateBack.meshWrapper.uv = new Rect( 0, 0, value * 1.0f / MaxValue, 1 );
	}
	
	public void SetTrending( int rate, int maxRate )
    {
		// Both zero hides the strip. A rate of 0 with a non-zero maxRate falls into the decrease
		// branch below.
		if( rate == 0 && maxRate == 0 )
		{
			TrendingBack.gameObject.SetActive( false );
			TrendingValue.gameObject.SetActive( false );
			return;
		}
		
		TrendingValue.gameObject.SetActive( true );
		TrendingBack.gameObject.SetActive( true );
		
		NativeTextSprite rateValue = TrendingBack.transform.Find("Value").GetComponent<NativeTextSprite>();
		Color color;
		// Increase: the strip starts at the bar's end u with width rate*5/MaxValue. The width is
		// at least 0.05 and is cut so it never passes 1. For example, Value 60, MaxValue 120, rate
		// 6 gives u 0.5, w 0.25, Rect(0.5,0,0.25,1).
		if( rate > 0 )
        {
			TrendingBack.SetImageRegion( NormalTrending );
			color = _trendingType == TrendingType.UpRedDownGreen ? Color.red : Color.green;
			rateValue.textMesh.Color = color;
			if( color == Color.red )
			{
				TrendingValue.SetImageRegion( MadRedTrending );
			}
			else
			{
				TrendingValue.SetImageRegion( MadRedEnd );
			}
			TrendingBack.meshWrapper.Color = color;
			float w = rate * 5.0f / this.MaxValue;
			if( w < 0.05f ){
				w = 0.05f;
			}
			float u = this.Value * 1.0f / this.MaxValue;
			if( u + w > 1.0f ){
				w = 1.0f - u;
			}
			TrendingValue.meshWrapper.uv = new Rect( u, 0, w, 1 );
		}
		else
        {
			TrendingBack.SetImageRegion( NormalTrendingEnd );
			color = _trendingType == TrendingType.UpRedDownGreen ? Color.green : Color.red;
			rateValue.textMesh.Color = color;
			if( color == Color.red )
			{
				TrendingValue.SetImageRegion( MadRedTrending );
			}
			else
			{
				TrendingValue.SetImageRegion( MadRedEnd );
			}
			TrendingBack.meshWrapper.Color = color;
			// Decrease: the strip ends at u with width -rate*3/MaxValue, at least 0.05. If the
			// width exceeds u it is halved to u/2. For example, rate -10, MaxValue 120, Value 60
			// gives w 0.25, v 0.25.
			float w = -rate * 3.0f / this.MaxValue;
			if( w < 0.05f ){
				w = 0.05f;
			}
			float u = this.Value * 1.0f / this.MaxValue;
			if( w > u ){
				w = u / 2;
			}
			float v = u - w;
			
			TrendingValue.meshWrapper.uv = new Rect( v, 0, w, 1 );
		}
		// A single number when both ends match, otherwise a range such as "3~8", always shown
		// without sign.
		if( rate == maxRate ){
			rateValue.text = Math.Abs( rate ).ToString();
		}
		else{
			rateValue.text = Math.Abs( rate ) + "~" + Math.Abs( maxRate );
		}
	}
}
