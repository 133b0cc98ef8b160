/*
 * Holds the set of ToolType items a car owns, built empty or from a replay's OwnedTools. The Use_
 * properties each test one tool's membership.
 */
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.JallaBex.Protocol.Common;

public class ToolsInfo
{
    HashSet<ToolType> toolSet;
	
	public ToolsInfo()
    {
        this.toolSet = new HashSet<ToolType>();
    }

    public ToolsInfo(CarReplayData replayData)
    {
        // A replay with no OwnedTools gives an empty set rather than a null one.
        if (replayData.OwnedTools == null)
            toolSet = new HashSet<ToolType>();
        else
            toolSet = new HashSet<ToolType>(replayData.OwnedTools);
    }

    public int Count { get { return toolSet.Count; } }

    public void Add(ToolType tool)
    { 
        // Adding a tool twice has no effect, so Count gives distinct tools.
        toolSet.Add(tool);
    }

    public bool Contains(ToolType tool)
    { 
        return toolSet.Contains(tool);
    }

    public HashSet<ToolType> GetSet()
    {
        // Returns the live set, so the caller's changes alter this object.
        return toolSet;
    }

    public bool Use_NitroCapacity
    {
        get
        {
            return Contains(ToolType.NitroCapacity);
        }
    }

    public bool Use_Wheel
    {
        get
        {
            return Contains(ToolType.Wheel);
        }
    }

    public bool Use_ECU
    {
        get
        {
            return Contains(ToolType.ECU);
        }
    }

    public bool Use_Fuel
    {
        get
        {
            return Contains(ToolType.Fuel);
        }
    }

    public bool Use_Nitro10
    {
        get
        {
            // Use_Nitro10 tests NitroCount.
            return Contains(ToolType.NitroCount);
        }
    }
}
