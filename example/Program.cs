// Plays the engine's part: builds one scene from the game's scripts, as the game wires them, and
// runs its frames, playing the player's input where a script waits on it.
using Console = System.Console;
using OSM;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    // Inspector values are set on an inactive object, then it is activated, as Unity loads a scene.
    static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        // AddComponent on an active object runs Awake and OnEnable at once, before the caller sets
        // any field; deactivating first holds both back until SetActive(true).
        go.SetActive(false);
        return go;
    }

    static AudioClip Clip(string name)
    {
        // 44100 samples at 44100 Hz give AudioClip.length 44100 / 44100 = 1 s, so AudioController
        // gives a negative lifeTime on these clips 1 s.
        return AudioClip.Create(name, 44100, 1, 44100, false);
    }

    static void Frames(int count)
    {
        // Each frame advances the clock by 0.1 s, so Frames(30) is 3 s of game time and
        // Frames(320) is 32 s.
        for (int i = 0; i < count; i++) PlayerLoop.Frame(0.1f);
    }

    public static void Main()
    {
        // The managers go live first: Awake publishes OSMTimeController.I, which StartMission
        // needs for a timed mission, and QuestKosiliCtrl's OnEnable subscribes it to the mission
        // events.
        GameObject managers = Inactive("Managers");
        managers.AddComponent<LocalizeManager>();
        StikTextures textures = managers.AddComponent<StikTextures>();
        textures.rend = new Texture[14];
        for (int i = 0; i < textures.rend.Length; i++) textures.rend[i] = new Texture { name = "Texture " + i };
        managers.AddComponent<OSMTimeController>();
        managers.AddComponent<QuestKosiliCtrl>();
        managers.AddComponent<Lags>();
        managers.AddComponent<StikAnalitics>();
        managers.SetActive(true);
        GameObject arrowObj = Inactive("CheckPointArrow");
        GameObject arrow = new GameObject("Arrow");
        arrow.transform.parent = arrowObj.transform;
        // CheckPointArrow.Awake hides arrow, so arrow must be assigned before the next line
        // activates arrowObj; if it were null, Awake would throw.
        arrowObj.AddComponent<CheckPointArrow>().arrow = arrow;
        arrowObj.SetActive(true);
        Console.WriteLine("Language " + LocalizeManager.LangCurrent + ": " + LocalizeManager.GetText("Play") + ", " + LocalizeManager.GetText("Shop"));

        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(0f, 0f, 5f);
        GameObject post = new GameObject("Giver post");
        GameObject[] givers = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            givers[i] = Inactive("Giver " + i);
            givers[i].transform.position = new Vector3(10f * i, 0f, 0f);
            givers[i].AddComponent<CharAbout>();
            givers[i].AddComponent<ImprovedAICharacterControl>();
            // WlkrMainCtrl.Awake looks up the ImprovedAICharacterControl on its object; the giver
            // is inactive, so that Awake waits for activation, when both components exist.
            givers[i].AddComponent<WlkrMainCtrl>();
            // 35 * i gives giver 0 a TimeLimit of 0, which starts no timer, and giver 1 a limit of
            // 35 s.
            givers[i].AddComponent<OSMQuestGiver>().Info.TimeLimit = 35f * i;
        }
        AI_Givers ai = givers[0].AddComponent<AI_Givers>();
        ai.startPos = post.transform;
        ai.target = player.transform;
        GameObject giverArrow = Inactive("Giver arrow");
        giverArrow.AddComponent<StikGiverArrow>().giversObj = givers;
        GameObject timer = Inactive("Mission timer");
        StikTimmerRed timmer = timer.AddComponent<StikTimmerRed>();
        timmer.timmerImg = timer.AddComponent<Image>();
        timmer.timmerSlider = timer.AddComponent<Slider>();
        timmer.timmerSliderTF = new GameObject("Slider").transform;
        timmer.sizeA = 1f;
        timmer.sizeB = 0.2f;
        timmer.speedPulse = 0.7f;

        GameObject weaponObj = Inactive("Pistol");
        WeapDatN data = weaponObj.AddComponent<WeapDatN>();
        data.AS = weaponObj.AddComponent<AudioSource>();
        PropertiesWeapon weapon = weaponObj.AddComponent<PropertiesWeapon>();
        weapon.Data = data;
        weapon.ViewEffect = Inactive("Muzzle flash");
        weapon.EnableAudio = true;
        weapon.AC_Shot = Clip("Shot");
        weapon.AC_Reload = Clip("Reload");
        weapon.AC_Empty = Clip("Empty");
        weapon.ReloadAmmoAction += () => Console.WriteLine("Pistol: reloading, reserve " + weapon.CountAmmo);

        GameObject buttons = Inactive("Buttons");
        UIPointerDownUpElements pointer = buttons.AddComponent<UIPointerDownUpElements>();
        GameObject plus = new GameObject("Button plus");
        plus.AddComponent<Image>();
        StikBTNpulse pulse = buttons.AddComponent<StikBTNpulse>();
        pulse.btnPlus = plus.transform;
        pulse.Buttons = pointer;
        StikCrouch crouch = buttons.AddComponent<StikCrouch>();
        buttons.AddComponent<Image>();
        crouch.Button = pointer;
        crouch.notCrouch = new Sprite { name = "Stand" };
        crouch.nowCrouch = new Sprite { name = "Crouch" };

        GameObject car = Inactive("Car");
        CrLScrN carData = car.AddComponent<CrLScrN>();
        car.AddComponent<StikCarRotate>();
        GameObject offline = Inactive("Offline window"), internet = Inactive("Internet");
        internet.AddComponent<StikInternetConnect>().internetWindowUI = offline;
        GameObject crate = Inactive("Crate");
        Renderer crateRenderer = crate.AddComponent<Renderer>();
        crate.AddComponent<StikRandTextureSet>();
        GameObject ios = Inactive("iOS only");
        ios.AddComponent<ScriptForIOSBuild>();
        GameObject map = Inactive("Map panel"), settings = Inactive("Settings panel");
        map.AddComponent<StikSentUI>().thisUI = MenuUIpushSent.Map;
        settings.AddComponent<StikSentUI>().thisUI = MenuUIpushSent.Settings;
        GameObject audio = Inactive("Audio test");
        TestAudio testAudio = audio.AddComponent<TestAudio>();
        testAudio.Sound = Clip("Bell");
        testAudio.Target = player.transform;

        // Awake and OnEnable of the scripts on these objects run here, object by object in this
        // order; map and settings stay inactive until later, and offline starts hidden.
        foreach (GameObject go in new[] { givers[0], givers[1], giverArrow, timer, buttons, car, internet, crate, ios, audio }) go.SetActive(true);
        // The first frame calls Start on each active, enabled script and then Update; the second
        // runs Update alone.
        Frames(2);
        // FindObjectsOfType also counts components on inactive objects, and a Destroy takes effect
        // only at the end of the frame it falls due in.
        Console.WriteLine("Lags left: " + Object.FindObjectsOfType<Lags>().Length + ", iOS objects left: " + Object.FindObjectsOfType<ScriptForIOSBuild>().Length
            + ", crate texture: " + crateRenderer.material.mainTexture.name + ", arrow shown: " + arrow.activeSelf + ", button plus scale " + plus.transform.localScale);

        // At ImprovedAICharacterControl's 1.5 units per second a 0.1 s frame covers 0.15 units, so
        // a 2-unit walk ends in the 14th frame, inside the 30 that follow.
        givers[0].transform.position = new Vector3(2f, 0f, 0f);
        Frames(30);
        Console.WriteLine("Giver 0 back at " + givers[0].transform.position + ", facing " + givers[0].transform.rotation.eulerAngles.y);

        weapon.Init(14);
        weapon.ActivePW();
        for (int i = 0; i < 80; i++)
        {
            if (weapon.Shot) Console.WriteLine("Pistol: shot, magazine " + weapon.CurrentCountAmmoInCage + ", reserve " + weapon.CountAmmo);
            PlayerLoop.Frame(0.1f);
        }
        Console.WriteLine("Pistol: last sound " + data.AS.clip.name);

        // These raise Callback(0, true) and then Callback(0, false) at once, between frames; the
        // frame after lets scripts that act in Update respond.
        pointer.DownTrigger(0);
        pointer.UpTrigger(0);
        crouch.CrouchBTN();
        Frames(1);
        Console.WriteLine("Button released: plus scale " + plus.transform.localScale + ", crouch sprite " + buttons.GetComponent<Image>().sprite.name);

        // Euler(0, 0, 180) keeps z at 180, rolling the car upside down; 31 frames are 3.1 s, just
        // past 3 s.
        car.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
        Frames(31);
        Console.WriteLine("Car overturned 3 s: health " + carData.Health);

        // internetReachability is settable, so this drops the connection for every script that
        // reads it from the next Update.
        Application.internetReachability = NetworkReachability.NotReachable;
        Frames(2);
        Console.WriteLine("Offline window shown: " + offline.activeSelf + ", " + LocalizeManager.GetText("NoInternet"));
        map.SetActive(true);
        settings.SetActive(true);

        testAudio.Play3DSound(false);
        testAudio.Play2DLoopSound(true);
        testAudio.Pause(true);
        // While AudioListener.pause is set, isPlaying is true only for a source with
        // ignoreListenerPause, so the last value shows which bell plays through the pause.
        foreach (AudioSource s in Object.FindObjectsOfType<AudioSource>())
            if (s.clip == testAudio.Sound) Console.WriteLine("Bell at " + s.transform.position + ", 3D " + s.spatialBlend + ", loop " + s.loop + ", playing in pause " + s.isPlaying);
        testAudio.Pause(false);

        // Giver 0's TimeLimit is 0, so no timer starts; StartMission marks the mission OnMission
        // and raises MissionStart, which sets QuestKosiliCtrl.haveMission.
        OSMMissionControl.StartMission(givers[0].GetComponent<OSMQuestGiver>().Info);
        Frames(2);
        Console.WriteLine("Mission at giver 0, arrow shown: " + arrow.activeSelf);
        // End marks giver 0's mission Done and skips StopTimer, since its TimeLimit is 0;
        // MissionComplete is then raised with that mission.
        OSMMissionControl.CompleteMission();
        Frames(20);
        Console.WriteLine(LocalizeManager.GetText("MissionComplete") + "; arrow at giver 1: " + arrowObj.transform.rotation.eulerAngles.y);
        OSMMissionControl.StartMission(givers[1].GetComponent<OSMQuestGiver>().Info);
        // 60 frames take 6 s off the 35 that StartTimer(35) set, leaving about 29 s.
        Frames(60);
        Console.WriteLine("Timer at 29 s: green " + timmer.timmerImg.color.g + ", slider width " + timmer.timmerSliderTF.localScale.x);
        // The remaining time runs out about 290 frames into these 320; at 0 the timer calls
        // FailMission, whose End stops the timer, so the failure is raised once and giver 1's
        // mission goes back to Ready.
        Frames(320);
        Console.WriteLine(LocalizeManager.GetText("MissionFailed") + "; ads shown: " + AdGenerator.I.Shown);
    }
}
