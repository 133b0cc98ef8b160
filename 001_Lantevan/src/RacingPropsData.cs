/*
 * Indexes the server's tool list by tool type, keeping only the first entry for each type.
 * GetToolInfo throws KeyNotFoundException for a type not in the list.
 */
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.GameData;
using System.Collections.Generic;

public class RacingPropsData {
    static Dictionary<ToolType, ToolInfo> m_tooInfos = new Dictionary<ToolType, ToolInfo>();

    public static void Init(ServerGameData gameData) {
        m_tooInfos.Clear();
        for (int i = 0; i < gameData.ToolList.Count; i++) {
            if (!m_tooInfos.ContainsKey(gameData.ToolList[i].m_toolType)) {
                m_tooInfos.Add(gameData.ToolList[i].m_toolType, gameData.ToolList[i]);
            }
        }
    }

    public static ToolInfo GetToolInfo(ToolType toolType) {
        return m_tooInfos[toolType];
    }
}
