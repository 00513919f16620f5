/*
 * Singleton bar for an enemy's health fraction: SetValue shows it for 4 s, or 1 s once value
 * reaches zero, and Update hides it after.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealthBar : MonoBehaviour {

    private static EnemyHealthBar _instance;

    [SerializeField]
    private Image bar;
    [SerializeField]
    private GameObject content;
    private float timer;


    public static EnemyHealthBar Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<EnemyHealthBar>();
            }
            return _instance;
        }
    }


    public void SetValue(float value)
    {
        bar.fillAmount = value;
        content.SetActive(true);

        timer = 4f;
        if (value <= 0)
        {
            timer = 1f;
        }
    }

    void Update()
    {
        // The timer keeps falling while hidden, so only a new SetValue shows the bar again.
        timer -= Time.deltaTime;

        if (timer < 0)
        {
            content.SetActive(false);
        }
    }
}
