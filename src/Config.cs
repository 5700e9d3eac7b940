/*
 * Global tuning values held in public static fields, readable and writable from anywhere.
 */
using UnityEngine;

public class Config
{
    public static float CameraPadding = 0.5f;
    public static float maxNum = float.MaxValue;
    public static float size = 110;
    public static int gridCellNum = 5;
    public static int seaGridNum = 100;
}
