// Stand-in for the Unity engine (not rebuilt): marks a private field that a scene sets.
using System;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }
}
