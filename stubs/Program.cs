// The start: plays the game's part, loads the mod and runs four frames.
using System;
using System.Threading;
using Multiplayer;
using UnityEngine;

class Program
{
    static void Main(string[] args)
    {
        NetGame.isLocal = args[0] == "local";
        NetGame.isServer = args[0] == "server";
        NetGame.isClient = args[0] == "client";
        if (args.Length > 1 && args[1] == "skip") PlayerPrefs.SetInt("quchuqidonghuamian", 1);
        NetGame game = new GameObject().AddComponent<NetGame>();
        Human human = new GameObject().AddComponent<Human>();
        game.local.players.Add(new NetPlayer { human = human });
        new GameObject().AddComponent<YxMod>();
        for (int i = 0; i < 4; i++)
        {
            Thread.Sleep(500);
            UnityEngine.Object.Frame();
            Console.WriteLine($"humans {Human.all.Count}; {string.Join(",", game.gameObject.components.ConvertAll(c => c.GetType().Name))}; YanZheng_OK {YxMod.YanZheng_OK}; YanZheng_Str \"{YxMod.YanZheng_Str}\"; skip {StartupAnimation.skip}; isClient {human.isClient}");
        }
    }
}
