// The start: plays the game's part, loads the mod and runs four frames.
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
        YxMod.banbenurl = args[1];
        if (args.Length > 2 && args[2] == "skip") PlayerPrefs.SetInt("quchuqidonghuamian", 1);
        NetGame game = new GameObject().AddComponent<NetGame>();
        Human human = new GameObject().AddComponent<Human>();
        game.local.players.Add(new NetPlayer { human = human });
        new GameObject().AddComponent<YxMod>();
        for (int i = 0; i < 4; i++)
        {
            Thread.Sleep(500);
            Object.Frame();
            System.Console.WriteLine($"humans {Human.all.Count}; {string.Join(",", game.gameObject.components.ConvertAll(c => c.GetType().Name))}; {YxMod.YanZheng_OK} \"{YxMod.YanZheng_Str}\"; skip {StartupAnimation.skip}; isClient {human.isClient}");
        }
    }
}
