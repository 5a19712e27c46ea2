/*
 * Stand-in for the minimap asset's item (bl_MiniMapItem): HideItem removes the object's icon from
 * the minimap, prints a line and keeps that it did.
 */
using System;
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public bool hidden;

    public void HideItem()
    {
        hidden = true;
        Console.WriteLine("[minimap] " + name + " hidden");
    }
}
