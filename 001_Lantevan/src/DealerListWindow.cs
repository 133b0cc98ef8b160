/*
 * A vertical tab list whose tabs and pages are parallel arrays indexed by CurrentTab. Dragging a
 * touch over a tab switches to it. SwitchTo restores the old tab's scale and row, enlarges the new
 * tab, brings it forward, and shows only its page.
 */
using System;
using System.Linq;

using UnityEngine;

public class DealerListWindow : MonoBehaviour
{

    /* Unity Specific Codes */
    void Awake()
    {
        // The first tab whose world rectangle contains the touch wins. Hovering the tab that is
        // already current does nothing.
        touchPanel.SetMoveEvent(delegate(TouchWrapper touch)
        {
            for (int i = 0; i < tabs.Length; i++)
            {
                if (tabs[i].rectangle.worldRect.Contains(touch.CurPosition))
                {
                    if (CurrentTab != i)
                    {
                        SwitchTo(i);
                    }
                    return;
                }
            }
        });

        // CurrentTab is set to 0 before SwitchTo(0), so the reset step works on a valid index.
        CurrentTab = 0;
        SwitchTo(0);
    }

    /* Public methods */
    public Sprite[] tabs;
    public DealerCarPage[] pages;
    public TouchableObject touchPanel;

    public void SwitchTo(int newTab)
    {
        tabs[CurrentTab].transform.localScale = new Vector3(1f, 1f, 1f);
        // Unselected tabs sit at y = 139 - 50 * i and z = -0.9 + 0.1 * i. For example, tab 2 sits
        // at y = 39, z = -0.7, while the selected tab moves to z = -1, in front.
        tabs[CurrentTab].transform.localPosition = new Vector3(-91f, 139 - 50 * CurrentTab, -0.9f + 0.1f * CurrentTab);
        pages[CurrentTab].gameObject.SetActive(false);

        CurrentTab = newTab;

        tabs[newTab].transform.localScale = new Vector3(1.2f, 1.2f, 1f);
        tabs[newTab].transform.localPosition = new Vector3(-91f, 139 - 50 * newTab, -1f);
        pages[newTab].gameObject.SetActive(true);
    }

    private int CurrentTab;
}
