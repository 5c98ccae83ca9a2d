// Stand-in for the Unity engine (not rebuilt): Debug.Log writes the line to standard output.
using System;

namespace UnityEngine
{
    public class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
