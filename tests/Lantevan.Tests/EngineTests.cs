using System.Collections;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in is one static world, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineTests
{
	public EngineTests()
	{
		Engine.Reset();
	}

	public class Singleton : SingletonMonoBehaviour<Singleton>
	{
		void Awake()
		{
			CheckSingleton();
		}
	}

	public class Marker : MonoBehaviour
	{
		public int marks;

		void Mark()
		{
			marks++;
		}
	}

	public class View : MonoBehaviour
	{
		public Transform label;
		public GameObject outside;
	}

	public class Waiter : MonoBehaviour
	{
		public float resumedAt = -1f;

		public IEnumerator Wait(float seconds)
		{
			yield return new WaitForSeconds(seconds);
			resumedAt = Time.time;
		}
	}

	[Fact]
	public void SecondSingletonIsDestroyedOnItsFirstFrame()
	{
		Singleton first = new GameObject("first").AddComponent<Singleton>();
		GameObject second = new GameObject("second");
		second.AddComponent<Singleton>();
		Assert.True(second != null);
		Engine.Step();
		Assert.True(second == null);
		Assert.Same(first, Singleton.Instance);
	}

	[Fact]
	public void TraversalCallsTheNamedMethodOnEachObjectAfterTheTraversal()
	{
		GameObject root = new GameObject("root");
		Marker top = root.AddComponent<Marker>();
		GameObject child = new GameObject("child");
		child.transform.parent = root.transform;
		Marker below = child.AddComponent<Marker>();
		root.Traversal(typeof(Marker), "Mark");
		Assert.Equal(0, top.marks);
		Engine.Step();
		Assert.Equal(1, top.marks);
		Assert.Equal(1, below.marks);
	}

	[Fact]
	public void InstantiatePointsTheCopysReferencesAtItsOwnChildren()
	{
		View view = new GameObject("View").AddComponent<View>();
		view.label = new GameObject("label").transform;
		view.label.parent = view.transform;
		view.outside = new GameObject("outside");
		View copy = Object.Instantiate(view) as View;
		Assert.Equal("View(Clone)", copy.name);
		Assert.Same(copy.transform.Find("label"), copy.label);
		Assert.Same(view.outside, copy.outside);
	}

	[Fact]
	public void CoroutineResumesOnTheFrameItsSecondsHavePassed()
	{
		Engine.frameStep = 0.1f;
		Waiter waiter = new GameObject("waiter").AddComponent<Waiter>();
		waiter.StartCoroutine(waiter.Wait(0.25f));
		Engine.Step();
		Engine.Step();
		Assert.Equal(-1f, waiter.resumedAt);
		Engine.Step();
		Assert.Equal(0.3f, waiter.resumedAt, 3);
	}
}
