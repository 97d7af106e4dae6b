/*
 * These xUnit tests drive the mod through the stub engine by adding YxMod components and calling
 * Object.Frame or Update by hand. Each run of the constructor resets the shared statics and the
 * skip preference, and creates a fresh NetGame. Loading checks that one frame clears every Human
 * and puts a YXmodui beside the NetGame. Gate checks the verdict and message for mixes of
 * version-page fields. VerifiedFrames checks what verified frames set. VersionPage serves a
 * version page and a DLL from a temp folder through file URLs.
 */
using System.IO;
using System.Threading;
using Multiplayer;
using UnityEngine;
using Xunit;

public class Tests
{
    public Tests()
    {
        // Statics outlive each test in one process, and xUnit builds a new instance for each test,
        // so every test starts from these cleared values.
        YxMod.YanZheng_OK = YxMod.One = NetGame.isLocal = NetGame.isClient = StartupAnimation.skip = false;
        PlayerPrefs.SetInt("quchuqidonghuamian", 0);
        // A fresh NetGame makes NetGame.instance point at a new object, so component counts and
        // indexes start at the NetGame alone.
        new GameObject().AddComponent<NetGame>();
    }

    [Fact]
    public void Loading()
    {
        new GameObject().AddComponent<Human>();
        new GameObject().AddComponent<Human>();
        new GameObject().AddComponent<YxMod>();
        Assert.Equal(2, Human.all.Count);
        Object.Frame();
        Assert.Empty(Human.all);
        // Index 0 is the NetGame itself, so the first component added to its GameObject lands at
        // index 1.
        Assert.IsType<YXmodui>(NetGame.instance.gameObject.components[1]);
    }

    [Theory]
    [InlineData(false, 2.8f, true, false, false, false, "")]
    [InlineData(true, 2.7f, false, false, false, true, "")]
    [InlineData(true, 2.8f, true, false, true, false, "<起>必须更2.8</>")]
    [InlineData(true, 2.8f, false, true, true, false, "<起>可强更2.8</>")]
    [InlineData(true, 2.8f, false, true, false, true, "<色灰>可强去更2.8")]
    [InlineData(true, 2.8f, false, false, false, false, "")]
    public void Gate(bool keYong, float ban, bool ok, bool no, bool qiang, bool verdict, string text)
    {
        YxMod mod = new GameObject().AddComponent<YxMod>();
        YxMod.YanZheng_Str = "";
        YxMod.KeYong = keYong;
        YxMod.newBanBenHao = ban;
        YxMod.downOK = ok;
        YxMod.downNO = no;
        YxMod.QiangZhiGengXin = qiang;
        // Update is called directly instead of through Frame, so one pass of this instance decides
        // the result. Row three, for example, is available with 2.8 downloaded and forced, and
        // expects no verdict and the must-update text.
        mod.Update();
        Assert.Equal(verdict, YxMod.YanZheng_OK);
        Assert.Equal(text, YxMod.YanZheng_Str);
    }

    [Fact]
    public void VerifiedFrames()
    {
        YxMod mod = new GameObject().AddComponent<YxMod>();
        YxMod.YanZheng_OK = NetGame.isClient = true;
        Object.Frame();
        Assert.False(StartupAnimation.skip);
        PlayerPrefs.SetInt("quchuqidonghuamian", 1);
        // Built with new rather than AddComponent, so Awake never runs and this Human stays out of
        // Human.all.
        Human human = new Human();
        NetGame.instance.local.players.Add(new NetPlayer { human = human });
        Object.Frame();
        Object.Frame();
        Assert.True(StartupAnimation.skip && human.isClient);
        Assert.Same(mod, YXmodui._instance);
        // Six counts the NetGame plus everything the verified frames attached to its GameObject.
        Assert.Equal(6, NetGame.instance.gameObject.components.Count);
        NetGame.isLocal = YxMod.YxModServer = YxMod.KeJiQuanXian = UI_CaiDan.ZhenJiaTiChu = true;
        mod.Update();
        Assert.False(YxMod.YxModServer || YxMod.KeJiQuanXian || UI_CaiDan.ZhenJiaTiChu);
    }

    [Fact]
    public void VersionPage()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        // Removes any New.dll left in the working directory, so the later Exists check shows that
        // this run wrote it.
        File.Delete("New.dll");
        File.WriteAllBytes(dir + "/New.dll", new byte[3]);
        File.WriteAllText(dir + "/page", $"<p>dllSize=3;KeYong=1;BanBenHao=2.8;QiangZhiGengXin=0;dllurl=file://{dir}/New.dll;</p>");
        YxMod.banbenurl = "file://" + dir + "/page";
        YxMod mod = new GameObject().AddComponent<YxMod>();
        // Polls at most 100 times at 50 ms, about five seconds, waiting for downOK to be set
        // without any Frame call.
        for (int i = 0; i < 100 && !YxMod.downOK; i++)
            Thread.Sleep(50);
        YxMod.banbenurl = null;
        Assert.True(File.Exists("New.dll"));
        mod.Update();
        Assert.Equal("<色灰>可去最新版2.8", YxMod.YanZheng_Str);
    }
}
