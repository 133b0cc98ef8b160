/*
 * Builds a semicircular dial of graduation marks and turns a pointer shaft to show engine speed.
 * Setting theMaxSpeed stores the maximum and spawns marks for twice that value. engineSpeed then
 * turns the shaft by 180 degrees times its ratio to the maximum, offset by 2 degrees.
 */
using UnityEngine;

public class EngineSpeedPointerView : MonoBehaviour {
    public GameObject PrefabGraduation;

    [SerializeField]
    private Transform shaft;
    [SerializeField]
    private Transform cap;

    /// <summary>
    /// Used by engineSpeed even if theMaxSpeed is never set, but only the setter generates marks.
    /// </summary>
    private float maxSpeed = 10000f;
    
    /// <summary>
    /// The parameter is the doubled value from the setter and hides the field. Each 1000 units
    /// gives one mark, alternating half-scale unlabeled marks with full-size labeled ones. For
    /// example, a maximum of 8000 passes 16000, which gives 0.0225 degrees per unit and 16 marks,
    /// with labels 1 to 8 in 22.5 degree steps from 67.5 down to -90. Integer division drops any
    /// remainder below 1000.
    /// </summary>
    void GenerateGraduation(int maxSpeed) {
        float rotationOffset = (180f / maxSpeed) * 2;

        int maxGenerateLabelNumber = maxSpeed / 1000;

        for (int i = 1; i < maxGenerateLabelNumber + 1; ++i) {
            if (i % 2 == 0) {
                int number = i / 2;
                GameObject graduation = Instantiate(PrefabGraduation) as GameObject;
                graduation.transform.parent = transform;
                graduation.transform.localScale = Vector3.one;
                graduation.transform.localPosition = new Vector3(0, 43, -1.1f);
                // Each mark swings around a pivot 93 units below where it was placed. Its label is
                // then reset to identity rotation so the text stays upright.
                graduation.transform.RotateAround(graduation.transform.position + new Vector3(0, -93, 0), Vector3.forward, 90 - number * 1000 * rotationOffset);
                NativeTextSprite number_text = graduation.transform.Find("Number").GetComponent<NativeTextSprite>();
                number_text.gameObject.SetActive(true);
                number_text.text = number.ToString();
                number_text.transform.rotation = Quaternion.identity;
            } else {
                float number = i / 2f;
                GameObject graduation = Instantiate(PrefabGraduation) as GameObject;
                graduation.transform.parent = transform;
                graduation.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
                graduation.transform.localPosition = new Vector3(0, 43, -1.1f);
                graduation.transform.RotateAround(graduation.transform.position + new Vector3(0, -93, 0), Vector3.forward, 90 - number * 1000f * rotationOffset);
                NativeTextSprite number_text = graduation.transform.Find("Number").GetComponent<NativeTextSprite>();
                number_text.gameObject.SetActive(false);
                number_text.text = number.ToString();
                number_text.transform.rotation = Quaternion.identity;
            }
        }
        // rotationOffset times the doubled maximum is always 360, so the cap turns about 36
        // degrees whatever the maximum is.
        float capRotationOffset = rotationOffset * maxSpeed * 0.1f;
        cap.localRotation = Quaternion.Euler(0, 0, capRotationOffset);
    }

    public float theMaxSpeed {
        get {
            return maxSpeed;
        }
        set {
            maxSpeed = value;
            // The cast happens before the doubling, so 7500.9 passes 15000.
            GenerateGraduation((int)value * 2);
        }
    }

    public float engineSpeed {
        set {
            // A speed of 0 gives 182 degrees and the maximum gives 2, a 180 degree sweep; values
            // above the maximum turn the shaft past 2.
            shaft.localRotation = Quaternion.Euler(0, 0, 182 - (180f * value / maxSpeed));
        }
    }

    public void Reset() {
        // With the default maximum of 10000 this puts the shaft at 164 degrees.
        engineSpeed = 1000;
    }
}
