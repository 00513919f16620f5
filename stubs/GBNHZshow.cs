// Stand-in for the ad service (outside code): prints which placement it was asked to show.
using UnityEngine;

public class GBNHZshow
{
    private static GBNHZshow _instance;

    public static GBNHZshow Instance { get { return _instance ?? (_instance = new GBNHZshow()); } }

    public void Show(string placement) { Debug.Log("[ad] " + placement); }
}
