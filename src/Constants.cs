/*
 * Two static flags shared program-wide; music starts off, surpriseExpression false.
 */
using UnityEngine;

public class Constants
{
    public static bool musicEnable = false;
    public static bool surpriseExpression;
}
