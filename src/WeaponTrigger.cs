/*
 * Keeps a list of the ResourceContainers whose colliders are inside this trigger. MeleeWeapon
 * reads it as its set of targets.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponTrigger : MonoBehaviour
{
    public List<ResourceContainer> objects;

    void Start()
    {
        objects = new List<ResourceContainer>();
    }

    void OnTriggerEnter(Collider col)
    {
        // An object is added once per enter event, and Remove in OnTriggerExit drops only one
        // occurrence.
        if (col.GetComponent<ResourceContainer>())
            objects.Add(col.GetComponent<ResourceContainer>());
    }

    void OnTriggerExit(Collider col)
    {
        if (objects.Contains(col.GetComponent<ResourceContainer>()))
            objects.Remove(col.GetComponent<ResourceContainer>());
    }
}
