/*
 * Stores three probability weights and draws a random category from 0 to 3 from them each time
 * threshold is read; the fourth value, zero, is only stored and returned.
 */
using UnityEngine;

public class AIRacer
{
    private float ratio1;
    private float ratio2;
    private float diff;
    private float zero;

    public AIRacer(float ratio1, float ratio2, float diff, float zero)
    {
        this.ratio1 = ratio1;
        this.ratio2 = ratio2;
        this.diff = diff;
        this.zero = zero;
    }

    public float Ratio1
    {
        get { return this.ratio1; }
    }

    public float Ratio2
    {
        get { return this.ratio2; }
    }

    public float Diff
    {
        get { return this.diff; }
    }

    public float Zero
    {
        get { return this.zero; }
    }

    public int threshold
    {
        get
        {
            // Random.value lies in 0 to 1 and each weight is subtracted in turn. For example, with
            // ratio1 0.2, ratio2 0.3, diff 0.1 and a draw of 0.55, the draw becomes 0.35 and then
            // 0.05, which gives 2. Whatever is left after the three weights yields 3.
            float ran = Random.value;
            if (ran < this.ratio1)
            {
                return 0;
            }
            else
            {
                ran -= this.ratio1;
                if (ran < this.ratio2)
                {
                    return 1;
                }
                else
                {
                    ran -= this.ratio2;
                    if (ran < this.diff)
                    {
                        return 2;
                    }
                    return 3;
                }
            }
        }
    }

}
