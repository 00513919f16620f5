// Stand-in for the analytics service (outside code): prints each event it is given.
using UnityEngine;

public class LANRIDORFlurry
{
    private static LANRIDORFlurry _instance;

    public static LANRIDORFlurry Instance { get { return _instance ?? (_instance = new LANRIDORFlurry()); } }

    public void pSetEventStr(string name) { Debug.Log("[analytics] " + name); }

    public void pSetEventKeyVal(string name, string value) { Debug.Log("[analytics] " + name + ": " + value); }
}
