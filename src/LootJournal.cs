using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows what the player got or lost as lines on screen, each for a few seconds.
/// </summary>
public class LootJournal : MonoBehaviour
{
    private static LootJournal _instance;

    public static LootJournal Instance
    {
        get
        {
            // A destroyed journal compares equal to null, so the lookup runs again.
            if (_instance == null)
            {
                _instance = FindObjectOfType<LootJournal>();
            }
            return _instance;
        }
    }

    [Header("References")]
    public GameObject lootJournalItem;
    public Transform container;

    public float showTime = 3f;
    public List<LootMessage> messages = new List<LootMessage>();

    public void AddText(string text, Sprite sprite)
    {
        LootJournalItem item = Instantiate(lootJournalItem, container).GetComponent<LootJournalItem>();
        item.imag.sprite = sprite;
        item.text.text = text;

        messages.Add(new LootMessage { text = text, time = Time.time, screenObject = item.gameObject });
    }

    void Update()
    {
        // The loop walks backwards so RemoveAt does not skip the next entry.
        for (int i = messages.Count - 1; i >= 0; i--)
        {
            // Each line lives showTime (3) seconds after it was added.
            if (Time.time - messages[i].time > showTime)
            {
                Destroy(messages[i].screenObject);
                messages.RemoveAt(i);
            }
        }
    }
}
