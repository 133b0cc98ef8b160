using UnityEngine;

/// <summary>
/// The world map scene's map: loads the leagues when it starts, and holds the buttons the
/// tutorial points at. The next-race button opens the career races.
/// </summary>
public class WorldMap : MonoBehaviour
{
	public Transform basePanel;
	public Transform nextRace;
	public Transform rankRace;
	public Transform friendRace;
	public Transform strangerRace;
	public Transform kickoutRace;
	public Transform deadlyRace;

	void Awake()
	{
		TouchableObject nextRaceTouch = nextRace == null ? null : nextRace.GetComponent<TouchableObject>();
		if (nextRaceTouch != null)
		{
			nextRaceTouch.SetClickEvent(() => WorldMapController.ToCareerRacing());
		}
	}

	void Start()
	{
		WorldMapController.Load();
	}
}
