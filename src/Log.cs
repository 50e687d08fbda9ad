/*
 * Static print accepts any message and discards it without output.
 */
using System;
using UnityEngine;

public class Log
{
    public Log()
    {
    }

    public static void print(System.Object message)
    {
    }
}
