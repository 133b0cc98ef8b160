/*
 * Keeps back-key handlers in one stack per priority. Excute runs the top handler of the
 * lowest-numbered non-empty priority. When back handling is disabled, Excute shows the exit dialog
 * instead.
 */
using System.Collections.Generic;
using System;

public class BackController {
    static Dictionary<int, Stack<Action>>  m_keys = new Dictionary<int, Stack<Action>>();

    static Action m_backKeyDownCb = null;
    static bool hasBackFunction = true;
    static  bool canExit = true;
	
	public static bool isEnable
	{
		get
		{
			return hasBackFunction;
		}
		set
		{
			// Changes are ignored while isForceEnable is false.
			if(isForceEnable)
				hasBackFunction = value;
		}
	}
	
	public static bool isForceEnable
	{
		get
		{
			return canExit;
		}
		
		set
		{
			canExit = value;
		}
	}
	
    private static Stack<Action> GetStack(int prority) {
        if (!m_keys.ContainsKey(prority)) {
            m_keys.Add(prority, new Stack<Action>());
        }
        return m_keys[prority];
    }

	public static void PushBackEvent(Action ent,int proity = 10) {
        GetStack(proity).Push(ent);
    }

    public static void Clear() {
        m_keys.Clear();
    }

    public static void Clear(int proity) {
        GetStack(proity).Clear();
    }

    public static Action Pop(int proity = 10) {
        return GetStack(proity).Pop();
    }

    public static void Excute() {

        if (!hasBackFunction) {
			AppController.Exit();
			return;
		}
        List<int> keyList = new List<int>(m_keys.Keys);
        // Sorts ascending, so priority 0 wins over the default 10.
        keyList.Sort((a, b) => { return a - b; });
        for (int i = 0; i < keyList.Count; i++) {
            Stack<Action> stack = GetStack(keyList[i]);
            if (stack.Count > 0) {
                // Peek leaves the handler on its stack, so it runs again on every back press until
                // Pop is called.
                stack.Peek().Invoke();
                return;
            }
        }
    }
}
