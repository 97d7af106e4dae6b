// Stand-in for the game's own types that the mod uses.
using System.Collections.Generic;
using UnityEngine;

public class Human : MonoBehaviour
{
    public static List<Human> all = new();
    public bool isClient;

    void Awake()
    {
        all.Add(this);
    }

    void OnDestroy()
    {
        all.Remove(this);
    }
}

public class StartupAnimation
{
    public static bool skip;
}

namespace Multiplayer
{
    public class NetGame : MonoBehaviour
    {
        public static NetGame instance;
        public static bool isLocal, isServer, isClient;
        public NetHost local = new();

        void Awake()
        {
            instance = this;
        }
    }

    public class NetHost
    {
        public List<NetPlayer> players = new();
    }

    public class NetPlayer
    {
        public Human human;
    }
}
