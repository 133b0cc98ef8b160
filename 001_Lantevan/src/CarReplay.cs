/*
 * Wraps a protocol CarReplayData. When recording, shift and nitro operators are appended with race
 * times in whole milliseconds, and car data is copied from the profile. In playback, an index
 * walks the operator list, and callers poll CheckOperator or ApplyOperator to get each operator
 * once its time is reached. Reset must run before playback so the walk starts at the first
 * operator.
 */
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.JallaBex.Protocol.Common;
using System.Collections.Generic;
using Thrift.Collections;
using UnityEngine;

public class CarReplay {

	/// <summary>
	/// Type codes stored in CarOperator.type and returned by CheckOperator, where -1 means nothing
	/// is due.
	/// </summary>
	public const int kCarOperatorTypeNitro = 1;
	public const int kCarOperatorTypeShift = 0;

	private int currentOperatorIndex;   //Current operator index

    private Lantevan.Jallabex.Protocol.Race.CarReplayData data;

	/// <summary>
	/// Used by From to wrap existing replay data. Unlike the public constructor, it sets no
	/// operator list and no Uuid.
	/// </summary>
	private CarReplay(Lantevan.Jallabex.Protocol.Race.CarReplayData data) {
        this.data = data;
	}

    /// <summary>
    /// A new recording gets an empty operator list and a new random Uuid.
    /// </summary>
    public CarReplay() {
        this.data = new Lantevan.Jallabex.Protocol.Race.CarReplayData();

        data.Operators = new List<CarOperator>();
        data.Uuid = System.Guid.NewGuid().ToString();
    }

    public static CarReplay From(Lantevan.Jallabex.Protocol.Race.CarReplayData value) {
		CarReplay carReplay = new CarReplay (value);
		return carReplay;
	}
		
	public void AddShiftOperator(float _time) {
        Lantevan.Jallabex.Protocol.Race.CarOperator carOperator = new CarOperator();
        // Seconds become truncated milliseconds: 1.2345 s is stored as 1234.
        carOperator.time = (int)(_time * 1000);
        carOperator.type = kCarOperatorTypeShift;
        data.Operators.Add(carOperator);
	}

	public void AddNitroOperator(float _nitroTime) {
        Lantevan.Jallabex.Protocol.Race.CarOperator carOperator = new CarOperator();
        carOperator.time = (int)(_nitroTime * 1000);
        carOperator.type = kCarOperatorTypeNitro;
        data.Operators.Add(carOperator);
	}

    public Lantevan.Jallabex.Protocol.Race.CarReplayData finalData {
        get {
            return data;
        }
    }
		
    public int bootSpeed {
		get {
            return data.StartR;
		}

		set {
            data.StartR = value;
		}
	}

    /// <summary>
    /// The car id fills both CarID and modelId as a short, and each level is narrowed to a byte.
    /// OwnedTools is replaced only when toolsInfo is non-null.
    /// </summary>
    public void SetDataFromProfile(CarProfile carProfile, ToolsInfo toolsInfo) {
        data.CarID = (short)carProfile.car_id;
        data.Color = OperatorUtil.ColorToInt(carProfile.skin_color);
        data.modelId = (short)carProfile.car_id;
        int[] levels = carProfile.GetLevelArray();
        data.Level = new List<byte>();
        for (int i = 0; i < levels.Length; i++)
        {
            data.Level.Add((byte)levels[i]);
        }
        data.version = carProfile.version;
        data.dragToHookUpTime = carProfile.dragToHookUpTime;
        data.launchTime = carProfile.launchTime;
        data.shiftTime = carProfile.displayGear;
        data.reactionTime = (int)carProfile.reactionTime;

        if (toolsInfo != null) {
            data.OwnedTools = new THashSet<ToolType>();
            foreach (ToolType tool in toolsInfo.GetSet()) {
                data.OwnedTools.Add(tool);
            }
        }

    }

    public void ClearOperator() {
        data.Operators.Clear();
    }

    public void Reset() {
		currentOperatorIndex = 0;
	}

	public int operatorIndex {
		get {
			return currentOperatorIndex;		
		}
	}

	public int carOperatorCount {
		get {
            return data.Operators.Count;
		}
	}

	/// <summary>
	/// Returns at most one operator per call, in list order, once playTime reaches its time minus
	/// 0.1 ms. A later operator is reached only after the one before it has fired. Returns -1 when
	/// nothing is due or the list is used up.
	/// </summary>
	public int CheckOperator(float playTime) {
        if (carOperatorCount > currentOperatorIndex && playTime >= data.Operators[currentOperatorIndex].time / 1000f - 1e-4f) {   //Earlier

            int replyResult = data.Operators[currentOperatorIndex].type;
			currentOperatorIndex++;

			return replyResult;
		}

		return -1;
	}

	/// <summary>
	/// Splits the frame at the next due operator. With RacingTime 2.000, deltaTime 0.016 and an
	/// operator at 2.010, the callback gets 0.010 before it, 0.006 after it, and the type. Returns
	/// false for an empty list or when nothing is due.
	/// </summary>
	public bool ApplyOperator(System.Action<float, float, byte> onOperatorApplied) {
        if (carOperatorCount == 0) {
			return false;
		}

        if (carOperatorCount > currentOperatorIndex && RacingObserver.RacingTime + Time.deltaTime >= data.Operators[currentOperatorIndex].time / 1000f) {   //Earlier
            float timeExceed = RacingObserver.RacingTime + Time.deltaTime - data.Operators[currentOperatorIndex].time / 1000f;
			float deltaTime = Time.deltaTime - timeExceed;

            onOperatorApplied(deltaTime, timeExceed, data.Operators[currentOperatorIndex].type);
            currentOperatorIndex++;

            return true;
		}

		return false;
	}
		
}
