/*
 * Holds the tag names compared by spawning and collision code.
 */
using UnityEngine;

public class StringRepo
{
    public static string TargetTag = "Target";
    public static string ImmortalTag = "Immortal";
}
