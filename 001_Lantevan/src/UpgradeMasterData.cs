/*
 * Keeps the server's upgrade table. GetGoldCost picks a row by level and a column by the part's
 * byte value. Type 1 returns gold and type 2 returns coin; any other type returns 0.
 */
using Lantevan.Jallabex.Protocol.GameData;
using Lantevan.Jallabex.Protocol.RaceBasic;
using System.Collections.Generic;
using UnityEngine;
using System;
public class UpgradeMasterData {
    private static List<UpgradeMaster> m_upgradeCoinMasterList;

    public static void Init(ServerGameData gameData) {
        m_upgradeCoinMasterList = gameData.UpgradeMaster;
    }

    public static int GetGoldCost(int lvl, CarAssembly part, int type) {
        if (type == 0) return 0;
        try {
            UpgradeCoinPair pair = m_upgradeCoinMasterList[lvl].m_levelCoins[(byte)part];
            if (type == 1) return pair.m_gold;
            if (type == 2) return pair.m_coin;
            return 0;
        } catch (Exception e) {
            Debug.LogException(e);
            return 0;
        }
    }
}
