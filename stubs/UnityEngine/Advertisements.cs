// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): a plain ad service that serves a
// blank ad once initialised, and prints each call.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static string initialisedWith;

        public static bool isSupported { get { return Application.platform == RuntimePlatform.Android; } }

        public static void Initialize(string gameId)
        {
            initialisedWith = gameId;
            Console.WriteLine("Unity Ads: initialised with game id " + gameId);
        }

        public static bool IsReady() { return initialisedWith != null; }

        public static void Show() { Console.WriteLine("Unity Ads: showing a blank ad"); }
    }
}
