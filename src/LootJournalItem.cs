/*
 * Data for a loot message, and the image and text of a journal entry.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class LootMessage
{
    public string text;
    public float time;
    public GameObject screenObject;
}
public class LootJournalItem : MonoBehaviour {
    public Image imag;
    public Text text;
}
