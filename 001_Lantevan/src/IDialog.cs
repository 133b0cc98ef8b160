/*
 * Base class for dialogs that switch between shown and hidden, hook into the back-key stack and
 * stack themselves in depth. Show and Hide act only on a real change of state. Each pushes or pops
 * a back handler at priority 1 when registration is on, then calls the subclass's OnShow or
 * OnHide. Separately, every enabled dialog joins a shared static list, which is used to place each
 * newly enabled dialog 20 units lower in z than the lowest-z dialog already there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class IDialog : BaseMonoBehaviour
{
    private bool _isHide = true;
    private bool _isRegisterToBackController = true;
    private Action _keyBackAction;
	private const int priority = 1;

    public bool IsRegisterToBackController
    {
        get { return _isRegisterToBackController; }
        set { _isRegisterToBackController = value; }
    }

    /// <summary>
    /// 关闭Dialog
    /// </summary>
    public void Hide()
    {
        if (_isHide) return;

        _isHide = true;
        if (_isRegisterToBackController)
        {
            // Hide pops only if the flag is set at that moment, so this pop matches the push from
            // Show only while the flag keeps the same value between them.
            BackController.Pop(priority);
        }
        OnHide();
    }
    public void SetKeyBack(Action action)
    {
        _keyBackAction = action;
    }

    /// <summary>
    /// 显示Dialog
    /// </summary>
    public void Show()
    {
        if (!_isHide) return;

        _isHide = false;
        if (_isRegisterToBackController)
        {
            BackController.PushBackEvent(delegate
                {
                    // A back press runs the custom action instead of Hide when one is set; the
                    // dialog then stays shown unless that action hides it.
                    if (_keyBackAction == null)
                    {
                        Hide();
                    }
                    else
                    {
                        _keyBackAction();
                    }
                }, priority);
        }
        OnShow();
    }

    protected abstract void OnHide();
    protected abstract void OnShow();

    public bool IsHide
    {
        get { return _isHide; }
    }

    protected static float dialogZ = -200f;
    private static Stack<float> dialogZStack = new Stack<float>();
    private static List<IDialog> dialogs = new List<IDialog>();

    /// <summary>
    /// Drops destroyed entries, then sorts by z descending so the last entry has the lowest z;
    /// dialogs at -200 and -220 give -240. With no dialogs, it starts at -200.
    /// </summary>
    private float SortDialogs()
    {
        if (dialogs.Count == 0)
            return -200;

        for (int i = dialogs.Count - 1; i >= 0; i--)
        {
            if (dialogs[i] == null)
            {
                dialogs.RemoveAt(i);
            }
        }

        dialogs.Sort((IDialog a, IDialog b) =>
                     {                       
                         var va = a.transform.position;
                         
                         return -va.z.CompareTo(b.transform.position.z);
                     });
        return dialogs[dialogs.Count - 1].transform.position.z - 20f;
    }

    protected virtual void OnEnable()
    {
        // The position is computed before this dialog joins the list, so its own current z is not
        // counted.
        float z = SortDialogs();

        dialogs.Add(this);
        transform.position = new Vector3(transform.position.x, transform.position.y, z);

    }

    protected virtual void OnDisable()
    {
        // A shown dialog is hidden first, so its back handler is popped before it leaves the list.
        if (!_isHide)
        {
            Hide();
        }
        dialogs.Remove(this);
    }
}
