using UnityEngine;
using System.Collections;

/// <summary>
/// Slides a window's local position or fades the colors of its RectMesh components over a fixed
/// time, one step per frame.
/// </summary>
public class WindowTransform : BaseMonoBehaviour
{
	public void StartMove(Vector3 from,Vector3 to,float time)
	{
		StartCoroutine(CreateMoveCoroutine(from,to,time));
	}
	
	// the coroutine that generates the animation
	public IEnumerator CreateMoveCoroutine(Vector3 from,Vector3 to,float time)
	{
		//caculate the moving velocity
		Vector3 vel=(to-from)/time;
		Vector3 finalPos=to;
		//update moving position to every frame
		for(float t=0.0f;t<time;t+=Time.deltaTime)
		{
			//move one deltaTime
			this.transform.localPosition=from;
			// The position is set before stepping, so a frame always shows the previous value; the
			// loop end then snaps to the exact target.
			from+=vel*Time.deltaTime;
			yield return 0;
		}
		//when time is up,move window to final position.
		transform.localPosition=finalPos;
	}
	
	public void StartColor(Color from,Color to,float time)
	{
		StartCoroutine(CreateColorCoroutine(from,to,time));
	}
	
	// the coroutine that generates the animation
	public IEnumerator CreateColorCoroutine(Color from,Color to,float time)
	{
		// A time of zero divides by zero here; the loop then never runs and the final color is set
		// at once.
		Color vel=(to-from)/time;
		// Only RectMesh components on this same object are tinted, not those on children.
		RectMesh[] mas=this.GetComponents<RectMesh>();
		//update color to every frame
		for(float t=0.0f;t<time;t+=Time.deltaTime)
		{
			//change one deltaTime
			for(int i=0;i<mas.Length;i++)
			{
				mas[i].Color=from;
			}
			from+=vel*Time.deltaTime;
			yield return 0;
		}
		//when time is up,set the final color.
		for(int i=0;i<mas.Length;i++)
		{
			mas[i].Color=to;
		}
	}
}
