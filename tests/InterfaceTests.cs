/*
 * Drives UI and scene helper components through simulated frames and checks their visible results:
 * button scale and sprites, car health, analytics messages, audio sources, localized texts,
 * self-removing objects, the offline window and random textures. Objects whose fields must be set
 * before activation are built inactive.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InterfaceTests : SceneTest
{
    [Fact]
    public void PlusButtonPulsesUntilReleaseThenRestsFor240Seconds()
    {
        GameObject plus = new GameObject("Plus");
        plus.AddComponent<Image>();
        GameObject go = Inactive("Buttons");
        StikBTNpulse pulse = go.AddComponent<StikBTNpulse>();
        pulse.btnPlus = plus.transform;
        pulse.Buttons = go.AddComponent<UIPointerDownUpElements>();
        pulse.minScale = 1f;
        go.SetActive(true);
        // After two 0.1-second frames the pulse has put the scale somewhere between minScale 1 and
        // 1.75.
        Frames(2);
        Assert.InRange(plus.transform.localScale.x, 1f, 1.75f);
        // Pressing and releasing button 3 stops the pulse; the scale of 9 below shows whether
        // anything writes it again.
        pulse.Buttons.DownTrigger(3);
        pulse.Buttons.UpTrigger(3);
        plus.transform.localScale = new Vector3(9f, 9f, 9f);
        // 239 one-second frames leave 9 untouched, and two more (241 s) resume the pulse, so the
        // rest lasts about 240 seconds.
        Frames(239, 1f);
        Assert.Equal(9f, plus.transform.localScale.x);
        Frames(2, 1f);
        Assert.InRange(plus.transform.localScale.x, 1f, 1.75f);
    }

    [Fact]
    public void CrouchButtonTogglesItsSpriteAndPressesButtonOne()
    {
        GameObject go = Inactive("Crouch");
        Image image = go.AddComponent<Image>();
        StikCrouch crouch = go.AddComponent<StikCrouch>();
        crouch.Button = go.AddComponent<UIPointerDownUpElements>();
        crouch.notCrouch = new Sprite();
        crouch.nowCrouch = new Sprite();
        go.SetActive(true);
        int pressed = -1;
        // The handler keeps the last id reported down, or -1 after a release, so 1 after the call
        // means button 1 was last reported pressed.
        crouch.Button.Callback += (id, down) => pressed = down ? id : -1;
        crouch.CrouchBTN();
        Assert.Same(crouch.nowCrouch, image.sprite);
        Assert.Equal(1, pressed);
        crouch.CrouchBTN();
        Assert.Same(crouch.notCrouch, image.sprite);
    }

    [Fact]
    public void OverturnedCarLosesFiveHealthEachSecond()
    {
        GameObject go = new GameObject("Car");
        CrLScrN car = go.AddComponent<CrLScrN>();
        go.AddComponent<StikCarRotate>();
        Frames(4, 0.5f);
        Assert.Equal(100f, car.Health);
        // Upright for 2 s (four 0.5 s frames) health stays 100; rolled 170 degrees on z, the next
        // 2 s take 10, i.e. 5 per second.
        go.transform.rotation = Quaternion.Euler(0f, 0f, -170f);
        Frames(4, 0.5f);
        Assert.Equal(90f, car.Health);
        car.SetDamage(500f);
        Assert.Equal(0f, car.Health);
    }

    [Fact]
    public void PanelsReportEachOpening()
    {
        // Sent is static and shared by every test, so it is emptied first.
        UserAnalytics.Sent.Clear();
        GameObject map = Inactive("Map");
        map.AddComponent<StikSentUI>().thisUI = MenuUIpushSent.Map;
        GameObject settings = Inactive("Settings");
        settings.AddComponent<StikSentUI>().thisUI = MenuUIpushSent.Settings;
        map.SetActive(true);
        settings.SetActive(true);
        // Each activation reports once, so hiding and reshowing the map adds a second map message.
        map.SetActive(false);
        map.SetActive(true);
        Assert.Equal(new[] { "CLICK ON MAP", "CLICK SETTINGS", "CLICK ON MAP" }, UserAnalytics.Sent);
    }

    [Fact]
    public void SoundsPlayAtTheTargetAndPauseSparesUnscaledOnes()
    {
        GameObject go = new GameObject("Audio");
        TestAudio test = go.AddComponent<TestAudio>();
        test.Sound = AudioClip.Create("Bell", 88200, 1, 44100, false);
        test.Target = new GameObject("Target").transform;
        test.Target.position = new Vector3(1f, 2f, 3f);
        test.Play3DSound(false);
        test.Play2DLoopSound(true);
        test.Pause(true);
        AudioSource[] sources = Object.FindObjectsOfType<AudioSource>();
        Assert.Equal(test.Target.position, sources[0].transform.position);
        // Taking sources in creation order, the 3D sound started with false is fully spatial,
        // one-shot and paused, while the 2D loop started with true keeps playing.
        Assert.Equal(new object[] { 1f, false, false, 0f, true, true },
            new object[] { sources[0].spatialBlend, sources[0].loop, sources[0].isPlaying, sources[1].spatialBlend, sources[1].loop, sources[1].isPlaying });
        test.Pause(false);
        // Three seconds after resuming one source is gone, and by 11 seconds both are.
        Frames(3, 1f);
        Assert.Single(Object.FindObjectsOfType<AudioSource>());
        Frames(8, 1f);
        Assert.Empty(Object.FindObjectsOfType<AudioSource>());
    }

    static void Localize(string culture, string lngDebug)
    {
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        GameObject go = Inactive("Localize");
        go.AddComponent<LocalizeManager>().lngDebug = lngDebug;
        go.SetActive(true);
    }

    [Fact]
    public void TextsComeInTheSystemLanguageElseUSUnlessLngDebugIsSet()
    {
        Localize("es-ES", "");
        Assert.Equal("Jugar", LocalizeManager.GetText("Play"));
        // A key with no entry comes back as the key followed by "No Text defined".
        Assert.Equal("ShopNo Text defined", LocalizeManager.GetText("Shop"));
        Localize("de-DE", "");
        // For German the English text comes back; a non-empty lngDebug such as RU then wins over
        // the culture.
        Assert.Equal("Play", LocalizeManager.GetText("Play"));
        Localize("de-DE", "RU");
        Assert.Equal("Играть", LocalizeManager.GetText("Play"));
    }

    [Fact]
    public void LagsRemovesItselfOnItsFirstFrame()
    {
        GameObject go = new GameObject("Lags");
        go.AddComponent<Lags>();
        Frames(1);
        Assert.Null(go.GetComponent<Lags>());
    }

    [Fact]
    public void IOSBuildObjectRemovesItselfAndItsChildren()
    {
        GameObject go = new GameObject("iOS");
        go.AddComponent<ScriptForIOSBuild>();
        new GameObject("Child").transform.parent = go.transform;
        Frames(1);
        Assert.Empty(Object.FindObjectsOfType<GameObject>());
    }

    [Fact]
    public void OfflineWindowOpensOnceWhenTheConnectionDrops()
    {
        GameObject window = Inactive("Offline");
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        new GameObject("Internet").AddComponent<StikInternetConnect>().internetWindowUI = window;
        Frames(1);
        Assert.False(window.activeSelf);
        Application.internetReachability = NetworkReachability.NotReachable;
        Frames(1);
        Assert.True(window.activeSelf);
        window.SetActive(false);
        // Closed by hand, it stays closed on the next frame though the connection is still down,
        // so it opens once per drop.
        Frames(1);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Assert.False(window.activeSelf);
    }

    [Fact]
    public void ObjectsGetOneOfTheFirst13Textures()
    {
        GameObject go = new GameObject("Textures");
        StikTextures textures = go.AddComponent<StikTextures>();
        // Fourteen textures are supplied; the assertion accepts indices 0 to 12, so the last one
        // must never be picked.
        textures.rend = new Texture[14];
        for (int i = 0; i < 14; i++) textures.rend[i] = new Texture();
        GameObject crate = Inactive("Crate");
        Renderer renderer = crate.AddComponent<Renderer>();
        crate.AddComponent<StikRandTextureSet>();
        crate.SetActive(true);
        Assert.InRange(System.Array.IndexOf(textures.rend, renderer.material.mainTexture), 0, 12);
    }
}
