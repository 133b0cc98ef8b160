/*
 * Holds the experience, glory and tier-unlock tables. Init replaces them with server data; before
 * Init they are empty, with six zero tier levels.
 */
using Lantevan.Jallabex.Protocol.GameData;
using System.Collections.Generic;

public static class LevelAndGloryData {
    private static Dictionary<int, int> m_levelData = new Dictionary<int, int>();
    private static Dictionary<int, int> m_gloryData = new Dictionary<int, int>();
    private static List<int> m_tierUnlockLevels = new List<int>() { 
        0, 0,0,0,0,0
    };

    public static void Init(ServerGameData gameData) {
        m_levelData = gameData.ExpLevel;
        m_gloryData = gameData.GloryLevel;
        m_tierUnlockLevels = gameData.LockLevelList;
    }

    // true means max.
    public static bool isLevelMax(int lvl, int gloryScore) {
        return ((lvl == m_levelData.Count - 1) && (gloryScore >= GetUpgradeExp(lvl)));
    }

    public static int GetTierUnlockLevel(int tier) {
        return m_tierUnlockLevels[tier];
    }

    // Return -1 if max
    public static int GetUpgradeExp(int nextLvl) {
        // Reads the entry one above the argument: GetUpgradeExp(3) returns m_levelData[4], or -1
        // when there is no such key.
        if (m_levelData.ContainsKey(nextLvl + 1)) return m_levelData[nextLvl + 1];
        return -1;
    }

    public static int GetUpgradeGlory(int NextGlory) {
        if (m_gloryData.ContainsKey(NextGlory + 1)) return m_gloryData[NextGlory + 1];
        return -1;
    }

    public static int indexGloryLevel(int gloryScore) {
        // Assumes keys 1 through Count exist. Given thresholds {1:0, 2:100, 3:300}, a score of 50
        // stops at std=2 and returns 1. A score of 150 stops at std=3 and is capped at Count-1=2.
        int std = 1;
        for (std = 1; std <= m_gloryData.Count; ++std) {
            if (gloryScore < m_gloryData[std]) break;
        }

        if (std > m_gloryData.Count - 1) return m_gloryData.Count - 1;
        return std - 1;
    }

}
