/*
 * Fills a UI Image by where pcur lies between pmin and pmax. It can also show a text label as
 * current/max, as a percentage, or as the rounded current value.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatBar: MonoBehaviour
{
    [Header("References")]
    public Image indicatorImage;
    public Text textIndicator;
    [Header("Stats")]
    public Color barColor = Color.white;
    public bool inPercent = true;
    public float pcur;
    public float pmax;
    public float pmin;
    public bool isCurrentAndMax = false;
    public bool inverse = false;

    private float fillFraction;

    void Awake()
    {
        indicatorImage.color = barColor;
    }

    public void SetCurrent(float a)
    {
        // The value is clamped to 0..pmax, not to pmin; values below pmin still show as an empty
        // bar through Clamp01.
        pcur = Mathf.Clamp(a, 0f, pmax);
        // Calling Update directly refreshes the bar at once instead of waiting for the next frame.
        Update();
    }

    public void SetMin(float a)
    {
        // Zero or negative values are ignored, here and in SetMax.
        if (a > 0f)
            pmin = a;
    }

    public void SetMax(float a)
    {
        if (a > 0f)
            pmax = a;
    }

    void Update ()
    {
        // For example, pcur 30, pmin 10, pmax 50 gives 20/40 = 0.5, so the percent text reads
        // "50".
        fillFraction = (pcur - pmin) / (pmax - pmin);
        fillFraction = Mathf.Clamp01(fillFraction);
        indicatorImage.fillAmount = fillFraction;

        if (textIndicator!=null)
        {
            // current/max takes priority over percent, and the rounded raw value is the fallback.
            if (isCurrentAndMax)
                textIndicator.text = string.Format(@"{0}/{1}", pcur,pmax);
            else if (inPercent)
                textIndicator.text = Mathf.Round((fillFraction*100f)).ToString();
            else
                textIndicator.text = Mathf.Round(pcur).ToString();
        }
    }
}
