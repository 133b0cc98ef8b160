/// <summary>
/// Shared codes of the game.
/// </summary>
public static class Constant
{
	/// <summary>
	/// Codes a garage view sends to GarageController.AniDoneForTutorial when its show animation
	/// ends; TutorialGarageBinding picks the next tip by them.
	/// </summary>
	public static class TutorialGarageAniShowMask
	{
		public const int Remodel = 4;
	}
}
