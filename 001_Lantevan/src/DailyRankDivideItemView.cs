/*
 * A 688 by 70 divider row in the ranking list that can destroy itself at once.
 */
using UnityEngine;

public class DailyRankDivideItemView : UIContainerItem {
	
	public DailyRankDivideItemView() {
		
	}
	
	public void DestroySelf() {
		DestroyImmediate(gameObject);
	}
	
	public override Vector2 vectorSize {
		get {
			return new Vector2(688, 70);
		}
	}
}
