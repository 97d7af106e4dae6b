/*
 * Fetches a text page from banbenurl on a worker thread, reads its key=value; fields and, when
 * KeYong is set and the version differs, downloads a file and writes it to disk if its byte count
 * matches dllSize. The worker and Update share only static fields: the thread sets KeYong,
 * newBanBenHao and the download flags, and Update polls them each frame to set YanZheng_Str and
 * YanZheng_OK. Once YanZheng_OK is true, Update adds the UI components once and then applies
 * per-frame settings and network-role flags. banbenurl must be set before Start runs, or no check
 * happens.
 */
using Multiplayer;
using UnityEngine;
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;

public class YxMod : MonoBehaviour
{

    public static bool YxModServer = false;

    public static bool KeJiQuanXian = false;

    public static int fenshen_cam = 0;

    /// <summary>
    /// Compared by exact float equality with newBanBenHao, so a page value of "2.7" parsed with the
    /// invariant culture matches and causes no download.
    /// </summary>
    public static float BanBenHao = 2.7f; //local_modVersion
    public static bool YanZheng_OK = false;
    public static string YanZheng_Str = "";
    public static bool KeYong = false;
    public static float newBanBenHao;
    public static bool QiangZhiGengXin = false;
    public static string dllurl;
    /// <summary>
    /// downOK and downNO are written by the worker thread and read in Update; both stay false while
    /// the request is pending.
    /// </summary>
    public static bool downOK = false;
    public static bool downNO = false;
    public static long dllSize = 0L;
    public static bool dllSizeOK = false;
    public static bool One = false;
    /// <summary>
    /// Static, so only the first Start across all instances launches the check.
    /// </summary>
    private static bool hasRun = false;


    public static string banbenurl;
    public static string SteamIdyo;
    bool GetHuman_Ont;


    /// <summary>
    /// Returns the text after the first startMarker up to the next endMarker, or "" if either is
    /// missing; for "a=1;BanBenHao=2.8;" with "BanBenHao=" and ";" it returns "2.8".
    /// </summary>
    private static string SubstringBetween(string source, string startMarker, string endMarker)
    {
        int startIndex = source.IndexOf(startMarker);
        if (startIndex == -1) return "";
        startIndex += startMarker.Length;

        int endIndex = source.IndexOf(endMarker, startIndex);
        if (endIndex == -1) return "";

        return source.Substring(startIndex, endIndex - startIndex);
    }

    void Awake()
    {
        NetGame.instance.gameObject.AddComponent<YXmodui>();

        // lastIndex is -1 for an empty list, so the loop never runs. Unity defers Destroy to the end of
        // the frame, so the indices stay valid during the loop.
        int lastIndex = Human.all.Count - 1;
        for (int i = 0; i <= lastIndex; i++)
        {
            Destroy(Human.all[i]);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // With banbenurl null, KeYong stays false and Update keeps YanZheng_OK false.
        if (banbenurl == null || hasRun) return;
        hasRun = true;
        // Runs on its own thread so the network requests do not block frames.
        new Thread(JianCha).Start();
    }

    // Reads the version page, and downloads a newer dll
    static void JianCha()
    {
        try
        {
            WebClient web = new WebClient();
            string page = web.DownloadString(banbenurl);
            // A missing key yields "", which reads as false.
            KeYong = SubstringBetween(page, "KeYong=", ";") == "1";
            QiangZhiGengXin = SubstringBetween(page, "QiangZhiGengXin=", ";") == "1";
            // A missing or malformed value throws here, after KeYong and QiangZhiGengXin are
            // already set; the catch then sets downNO.
            newBanBenHao = float.Parse(SubstringBetween(page, "BanBenHao=", ";"), CultureInfo.InvariantCulture);
            dllurl = SubstringBetween(page, "dllurl=", ";");
            dllSize = long.Parse(SubstringBetween(page, "dllSize=", ";"));
            // Any difference, higher or lower, triggers the download.
            if (KeYong && newBanBenHao != BanBenHao)
            {
                byte[] dll = web.DownloadData(dllurl);
                dllSizeOK = dll.Length == dllSize;
                // Saved under the URL's last segment relative to the working directory, e.g.
                // "a/b/Mod.dll" becomes "Mod.dll".
                if (dllSizeOK) File.WriteAllBytes(Path.GetFileName(dllurl), dll);
                downOK = dllSizeOK;
                downNO = !dllSizeOK;
            }
        }
        catch
        {
            // Set on any failure, including a parse error before any download was attempted.
            downNO = true;
        }
    }
    // Update is called once per frame

    public void Update()
    {
        
        if (!YanZheng_OK)
        {
            if (KeYong)
            {
                // Matching versions pass with no status text.
                if (newBanBenHao == BanBenHao)
                {
                    YanZheng_Str = "";
                    YanZheng_OK = true;
                }
                else
                {
                    if (downOK)
                    {
                        if (QiangZhiGengXin)
                        {
                            YanZheng_Str = $"<起>必须更{newBanBenHao }</>";
                            YanZheng_OK = false;
                        }
                        else
                        {
                            YanZheng_Str = $"<色灰>可去最新版{newBanBenHao}";
                            YanZheng_OK = true;
                        }
                    }
                    else if (downNO)
                    {
                        if (QiangZhiGengXin)
                        {
                            YanZheng_Str = $"<起>可强更{newBanBenHao }</>";
                            YanZheng_OK = false;
                        }
                        else
                        {
                            YanZheng_Str = $"<色灰>可强去更{newBanBenHao}";
                            YanZheng_OK = true;
                        }
                    }
                    else
                    {
                        // Download still pending: keep waiting and re-check next frame.
                        YanZheng_OK = false;

                    }
                }
            }
            else
            {
                YanZheng_OK = false;
            }
        }
        else
        {
            // One ensures these components are added only once.
            if (!One)
            {
                One = true;

                NetGame.instance.gameObject.AddComponent<UI_Main>();
                NetGame.instance.gameObject.AddComponent<KeyDisplayUI>();
                NetGame.instance.gameObject.AddComponent<MiniMap>();
                NetGame.instance.gameObject.AddComponent<FPSCounter>();
            }
            if (UI_SheZhi.quchuqidonghuamian) UI_Main.SetPublicVariable();
            YXmodui.YouXi_UiSheZhi();
            YXmodui._instance = this;
            if (NetGame.isLocal)
                UI_CaiDan.ZhenJiaTiChu = false;
            if (NetGame.isLocal || NetGame.isServer)
            {
                YxModServer = false;
                KeJiQuanXian = false;
            }
            if (NetGame.isClient)
            {
                try
                {
                    // Exceptions are ignored, e.g. when there are no local players yet.
                    NetGame.instance.local.players[0].human.isClient = true;
                }
                catch { }
            }

        }
    }

}
