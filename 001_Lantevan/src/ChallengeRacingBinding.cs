using UnityEngine;

/// <summary>
/// Race against another player's replay for a challenge. The server decides the challenge when
/// both sides have raced and pushes the outcome (ChallengeResultServlet), so the race ends on
/// the player's own result with no award of its own.
/// </summary>
public class ChallengeRacingBinding : MonoBehaviour
{
	void Awake()
	{
		RacingController.delegateOnSubmitResult += OnSubmitResult;
	}

	void OnDestroy()
	{
		RacingController.delegateOnSubmitResult -= OnSubmitResult;
	}

	private void OnSubmitResult(RacingResult result, RacingResultDelegate callback)
	{
		result.Energy = UserProfile.FuelCount;
		result.EPower = UserProfile.MaxFuelTank;
		RacingController.NotifyFinalEnd(result);
	}
}
