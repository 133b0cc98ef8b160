/*
 * A list item showing upgrade notes; it reports its size as 400 wide and as tall as the rendered
 * text.
 */
using UnityEngine;

/// <summary>
/// 游戏升级公告.
/// </summary>
public class GameUpgradeNotes : UIContainerItem
{
    [SerializeField]
    private NativeRichText _describe;

    //宽度，为了弄结果，采用400计算区域
    public override Vector2 vectorSize
    {
        get
        {
            // Detaching the text and resetting its scale lets the renderer bounds give its
            // unscaled height. Scale is restored only after reparenting, because reparenting
            // rewrites localScale to keep the world scale.
            Vector3 scale = _describe.transform.localScale;
            _describe.transform.parent = null;
            _describe.transform.localScale = Vector3.one;
            Vector2 size = new Vector2(400f, _describe.renderer.bounds.size.y);
            _describe.transform.parent = this.transform;
            _describe.transform.localScale = scale;

            return size;
        }
    }

    [ContextMenu("test")]
    public void test()
    {
        Debug.LogError(_describe.renderer.bounds.size.y);
    }
}
