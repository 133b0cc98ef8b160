/*
 * Creates info boards for the one or two racing cars when loading finishes, and fades them out
 * when the race reports ready. The handlers are added to static RacingLoader and RacingController
 * delegates in Awake and removed in OnDestroy, so they do not outlive this object. The first car's
 * board follows a point near its start position at depth 11. A second board is made only when
 * Profile2 exists.
 */
using UnityEngine;

public class CarInfoMaker : MonoBehaviour {
    public GameObject PrefabCarInfoBoard;

    void Awake() {
        RacingLoader.delegateOnLoadFinished += OnLoadDone;
        RacingController.delegateOnReady += OnReady;
    }
    void OnDestroy() {
        RacingLoader.delegateOnLoadFinished -= OnLoadDone;
        RacingController.delegateOnReady -= OnReady;
    }

    private CarInfoBoard invokerBoardInfo;
    private CarInfoBoard invokedBoardInfo;

    void OnLoadDone(RacingLoader.Context context) {
        CarProfile invokerData = RacingController.Profile1;
        CarInfoBoard invokerBoard = CreateCarInfoBoard();
        invokerBoard.invokerName = invokerData.car_battle_data.name;
        invokerBoard.invokerTypeText = invokerData.car_battle_data.modelName;
        // The panel maximum is one more than the initial life, and its period is hp truncated to
        // int. For example, initLife 3 and hp 2.7 give a maximum of 4 and a period of 2.
        invokerBoard.score.maxValue = invokerData.initLife + 1;
        invokerBoard.score.nPeriod = (int)invokerData.hp;
        invokerBoard.SetToolsInfo(RacingController.Tools1);
        invokerBoard.invokerLogo = invokerData.car_battle_data.brandName;
        invokerBoard.Show(GameConstant.kCarStartedPos + new Vector3(0, 0, 0.8f), true);
        invokerBoardInfo = invokerBoard;

        CarProfile invokedData = RacingController.Profile2;
        // With no second profile only one board is made, and invokedBoardInfo stays null, which
        // OnReady checks.
        if (invokedData == null)
            return;
        CarInfoBoard invokedBoard = CreateCarInfoBoard();
        invokedBoard.invokerName = invokedData.car_battle_data.name;
        invokedBoard.invokerTypeText = invokedData.car_battle_data.modelName;
        invokedBoard.score.maxValue = invokedData.initLife + 1;
        invokedBoard.score.nPeriod = (int)invokedData.hp;
        invokedBoard.SetToolsInfo(RacingController.Tools2);
        invokedBoard.invokerLogo = invokedData.car_battle_data.brandName;
        invokedBoard.Show(GameConstant.kCarArrivePos + new Vector3(-1, 0.5f, 1.7f), false);
        invokedBoardInfo = invokedBoard;
    }

    /// <summary>
    /// Requires that OnLoadDone has already run, because invokerBoardInfo is used without a null
    /// check.
    /// </summary>
    void OnReady() {
        invokerBoardInfo.Hide();
        if (invokedBoardInfo != null) {
            invokedBoardInfo.Hide();
        }
    }

    CarInfoBoard CreateCarInfoBoard() {
        CarInfoBoard carInfo = (Instantiate(PrefabCarInfoBoard) as GameObject).GetComponent<CarInfoBoard>();
        return carInfo;
    }
}
