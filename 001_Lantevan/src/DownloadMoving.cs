/*
 * Slides this item right at 20 units per second, wrapping from beyond x 384 back to -384 at z -3.
 */
using UnityEngine;

public class DownloadMoving : UIContainerItem
{
    public override Vector2 vectorSize
    {
        get
        {
            return sprite.meshWrapper.size;
        }
    }

    void Update()
    {
        transform.localPosition += new Vector3(20f, 0f, 0f) * Time.deltaTime;

        if (transform.localPosition.x > 384f)
        {
            transform.localPosition = new Vector3(-384f, 0f, -3f);
        }
    }
}
