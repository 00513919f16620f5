using UnityEngine;
using UnityEngine.UI;

public class MarketWindow : MonoBehaviour
{
    public Text coinsText;

    // Shows the player's coins.
    public void UpdateWindow()
    {
        // scores holds the player's coins.
        coinsText.text = GameController.Instance.playerData.scores.ToString();
    }
}
