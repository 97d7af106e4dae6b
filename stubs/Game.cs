// Stand-in for the game's own types: only what the mod and the start use.
using System.Collections.Generic;
using UnityEngine;

public class Human : MonoBehaviour
{
    public static List<Human> all = new List<Human>();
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

// The game's flag that skips its startup animation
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
        public NetHost local = new NetHost();

        void Awake()
        {
            instance = this;
        }
    }

    public class NetHost
    {
        public List<NetPlayer> players = new List<NetPlayer>();
    }

    public class NetPlayer
    {
        public Human human;
    }
}
