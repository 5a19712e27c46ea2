/*
 * The four scenes, built in code as a designer lays them out in the engine's editor: every object
 * named after the field or role that holds it, with the values a designer would set in the
 * Inspector. Art (clips, textures, meshes) is a blank placeholder that carries only its name.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Facebook.Unity.Example;
using UnityStandardAssets.Water;
using Object = UnityEngine.Object;

public static class Scenes
{
    /// <summary>
    /// Only the builder delegates are handed to the engine here, so no object of any scene exists
    /// until its builder is called.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Splash", BuildSplash);
        Engine.AddScene("Menu", BuildMenu);
        Engine.AddScene("GamePlay", BuildGamePlay);
        Engine.AddScene("PlayerSelection", BuildPlayerSelection);
    }

    static void BuildSplash()
    {
        var ads = Make("AdsManager").AddComponent<AdsManager>();
        ads.AdmobAppId = "admob-app-id";
        ads.AdmobBannerId = "admob-banner-id";
        ads.AdmobInterstitialId = "admob-interstitial-id";
        ads.AdmobRewardedVideoId = "admob-rewarded-id";
        ads.UnityAdsId = "unity-ads-id";
        ads.HeyzapId = "heyzap-id";
        ads.ChartboostAppId = "chartboost-app-id";
        ads.ChartbosstSignatureId = "chartboost-signature";
        // The chained assignment sets these three flags to true; every other flag of AdsManager
        // keeps its default.
        ads.UseSmartBannerAtBottom = ads.UseAdmobRewardedVideo = ads.UseChartBoostAds = true;
        Make("FireBaseLogEvents").AddComponent<FireBaseLogEvents>();
        var fb = Make("FbScript");
        // MainMenu and FbScript share one object, so GetComponent on that object from either
        // script finds the other.
        fb.AddComponent<MainMenu>();
        fb.AddComponent<FbScript>();
    }

    static void BuildMenu()
    {
        var canvas = Make("Canvas");
        var menu = Make("MenuManager").AddComponent<MenuManager>();
        Wire(menu, canvas, "MenuPnl CoinsText");
        // These panels get false as Wire's last argument, which Make turns into SetActive(false);
        // the fields still hold them.
        Wire(menu, canvas, "settingPnl LoadingPnl EscapePnl LevelPnl", false);
        // The parent is menu.MenuPnl, which the first Wire set; a field is null until its Wire has
        // run, so these calls must stay in this order.
        Wire(menu, menu.MenuPnl, "VideoButton RemoveAdButton");
        // These fields are GameObjects, and Wire adds a component only for a field of component
        // type, so the Button has to be added here.
        menu.VideoButton.AddComponent<Button>();
        menu.RemoveAdButton.AddComponent<Button>();
        Make("AdsTest").AddComponent<AdsTest>();
        var music = Make("VolumeControl");
        // An AudioClip made with new carries only the name given to it.
        music.AddComponent<AudioSource>().clip = new AudioClip { name = "Music" };
        // The sliders sit under settingPnl, which starts inactive, so they are inactive in the
        // hierarchy until that panel is shown, and Program's click finds no active VolumeControl
        // for them until then.
        Wire(music.AddComponent<VolumeControl>(), menu.settingPnl, "MusicSlider soundSlider");
    }

    static void BuildGamePlay()
    {
        var canvas = Make("Canvas");
        var gp = Make("GamePlay").AddComponent<GamePlay>();
        // This matches the three enemies that the loop further down builds.
        gp.TotalEnemy = 3;
        Wire(gp, gp.gameObject, "Gamesource Levelcomp LevelFail");
        Wire(gp, canvas, "GamePnl DesPnl");
        Wire(gp, canvas, "LoadingPnl CompletePnl FailPnl PausePnl RatePnl TutorialPnl", false);
        // sliderH must exist before its value is set below, so this Wire has to come first.
        Wire(gp, gp.GamePnl, "TimerText ScoreText sliderH Run Jump Map Kick Punch");
        Wire(gp, gp.GamePnl, "Fly flyDes ArrowRun ArrowMap ArrowKick ArrowPunch ArrowJump ArrowWalk ArrowFly Hand ArrowRope", false);
        gp.sliderH.value = 100;
        Wire(gp, gp.DesPnl, "DiscriptionText");
        // The typewriter goes on the description text's own object, and its PlayButton is a new
        // Button named DesOk under DesPnl.
        gp.DiscriptionText.gameObject.AddComponent<typewriter>().PlayButton = Make("DesOk", gp.DesPnl).AddComponent<Button>();
        Wire(gp, gp.TutorialPnl, "TutorialText TutorialButton");
        Wire(gp, gp.LoadingPnl, "loadingBar");
        Wire(gp, gp.CompletePnl, "TotalCashText LevelCashText CoinsText");
        Wire(gp, gp.FailPnl, "TotalfailText Levelfailcashtext LevelFailtext");
        // The joined range gives the field list "L1 L2 … L20": twenty inactive objects at the
        // scene root. GamePlay needs a public field of each name, because a missing one makes
        // GetField return null and Wire fails.
        Wire(gp, null, string.Join(" ", Enumerable.Range(1, 20).Select(i => "L" + i)), false);
        // Spawn points on the rooftops (y 10), where the enemies reach the player.
        gp.PlayerPoints = Enumerable.Range(1, 20).Select(i => Make("PlayerPoint" + i, null, true, "Untagged", new Vector3(60 * i, 10, 0))).ToArray();

        // Prefabs is inactive, so Money and PunchParticle under it are inactive in the hierarchy;
        // the enemies' Money and the kick's PunchParticle only point at them, and Program's scene
        // tree skips them.
        var prefabs = Make("Prefabs", null, false);
        var money = Make("Money", prefabs);
        var punch = Make("PunchParticle", prefabs).AddComponent<ParticleSystem>();

        // The chained assignment stores the same object in gp.Player and in the local.
        var player = gp.Player = Make("Player", null, true, "Player");
        player.AddComponent<CapsuleCollider>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        Make("Body", player).AddComponent<SkinnedMeshRenderer>();
        // All four fields are AudioClips, so Wire makes clip assets named after them and no
        // objects, and the null parent is never used.
        Wire(player.AddComponent<MoveBehaviour>(), null, "TriggerSound MoneySound HitSound DeathSound");
        player.AddComponent<FlyBehaviour>();
        player.AddComponent<AimBehaviour>();
        Wire(player.AddComponent<PlayerTexture>(), null, "P1 P2 P3");
        var bombScript = player.AddComponent<bomb>();
        Wire(bombScript, null, "bombParticle");
        Wire(bombScript, null, "BombBlast BagBumb bumbDres", false);
        // Make sets localPosition after parenting, so this offset is relative to the player: one
        // unit up and 0.8 forward.
        var kick = Make("PlayerKick", player, true, "Untagged", new Vector3(0, 1, 0.8f));
        kick.AddComponent<Collider>();
        kick.AddComponent<PlayerKickP>().PunchParticle = punch;
        var ropeObject = Make("Rope", player, true, "Untagged", new Vector3(0.5f, 1.5f, 0));
        ropeObject.AddComponent<LineRenderer>().enabled = false;
        var rope = ropeObject.AddComponent<Rope>();
        rope.Anim = player.GetComponent<Animator>();
        rope.Player = player;
        rope.PlayerLeftSide = Make("PlayerLeftSide", player, true, "Untagged", new Vector3(-1, 1, 0)).transform;
        Wire(rope, ropeObject, "HandLaser LineRope");
        // This one inactive child is the Injured of Rescue and of every Hospital, so they all
        // switch the same object.
        var carried = Make("CarriedInjured", player, false);

        // Pickups, active in every level and enough for the highest target (29 of 30 each).
        var gameDes = Make("InGameDes", canvas, false);
        var greenPoint = Make("GreenPoint", null, false);
        // Checkpoint i sits at x = 20·i, so the twelve run from x 20 to 240 at height 10 and z
        // -50, and all of them share one InGameDes and one GreenPoint.
        for (int i = 1; i <= 12; i++)
        {
            var checkpoint = Pickup("Checkpoint" + i, new Vector3(20 * i, 10, -50)).AddComponent<Particles>();
            checkpoint.InGameDes = gameDes;
            checkpoint.GreenPoint = greenPoint;
        }
        var ringDes = Make("RingDes", canvas, false);
        var ringEnemy = Make("RingEnemy", null, false);
        for (int i = 1; i <= 10; i++)
        {
            // The rings run from x 20 to 200 at height 30, and all of them share one RingDes and
            // one RingEnemy.
            var ring = Pickup("Ring" + i, new Vector3(20 * i, 30, -60)).AddComponent<Rings>();
            ring.InGameDes = ringDes;
            ring.Enemy = ringEnemy;
        }
        // Bomb and Injured differ from the other pickups only by their tags, Bomb and Rescue.
        Pickup("Bomb", new Vector3(100, 10, -70), "Bomb");
        Pickup("Injured", new Vector3(120, 10, -70), "Rescue");
        var hospitalEnemy = Make("HospitalEnemy", null, false);
        var dropDes = Make("DroDes", canvas, false);
        // ToArray fixes the five hospitals once, at x 40 to 200; a lazy Select would build new
        // objects each time it was enumerated, and the loop and the indexing below would then see
        // different hospitals.
        var hospitals = Enumerable.Range(1, 5).Select(i => Pickup("Hospital" + i, new Vector3(40 * i, 10, -90)).AddComponent<Hospital>()).ToArray();
        foreach (var hospital in hospitals)
        {
            Wire(hospital, hospital.gameObject, "hospital");
            hospital.Injured = carried;
            hospital.Enemy = hospitalEnemy;
            hospital.DroDes = dropDes;
        }
        var rescue = player.AddComponent<Rescue>();
        rescue.Injured = carried;
        // Rescue takes hospitals[0] to hospitals[4] by index, so the range above must yield at
        // least five.
        rescue.hospital = hospitals[0].gameObject;
        rescue.hospital2 = hospitals[1].gameObject;
        rescue.hospital3 = hospitals[2].gameObject;
        rescue.hospital4 = hospitals[3].gameObject;
        rescue.hospital5 = hospitals[4].gameObject;
        Wire(rescue, null, "Particles particle9 particle17 particle3");
        Wire(rescue, canvas, "PickDes", false);
        var healthPack = Pickup("HealthPack", new Vector3(140, 10, -70));
        // HealthC points back at the Health component's own object.
        healthPack.AddComponent<Health>().HealthC = healthPack;
        // Both the Collider and the TriggerEnter land on Hazard, because .gameObject leads back to
        // the object that Make returned.
        Make("Hazard", null, true, "Untagged", new Vector3(160, 10, -70)).AddComponent<Collider>().gameObject.AddComponent<TriggerEnter>();
        Make("Water", null, true, "Untagged", new Vector3(180, 0, -70)).AddComponent<Collider>().gameObject.AddComponent<Water>();

        // Enemies near the first spawn point, one of them female.
        for (int i = 1; i <= 3; i++)
        {
            // Enemy i sits at x = 60 + 5·i: Enemy1 at 65, Enemy2 at 70 and Enemy3 at 75, all at
            // height 10 and z 5, a few units from PlayerPoint1 at (60, 10, 0).
            var enemy = Make("Enemy" + i, null, true, "Enemy", new Vector3(60 + 5 * i, 10, 5));
            enemy.AddComponent<Animator>();
            enemy.AddComponent<NavMeshAgent>();
            enemy.AddComponent<Rigidbody>().useGravity = false;
            enemy.AddComponent<CapsuleCollider>();
            enemy.AddComponent<bl_MiniMapItem>();
            var police = enemy.AddComponent<PoliceMan>();
            police.Health = 9;
            // Only Enemy2 (i == 2) is female, and Male and Female are always opposite.
            police.Male = i != 2;
            police.Female = i == 2;
            police.Money = money;
            // This is the enemy's only AudioSource.
            police.HitAudioSource = enemy.AddComponent<AudioSource>();
            Wire(police, null, "HitSound DeathSound HitSoundF DeathSoundF");
            // Both attack colliders are inactive children of the enemy, and each gets a Collider
            // and a TriggerEnter.
            police.AttackCollider = new[] { Make("AttackCollider1", enemy, false), Make("AttackCollider2", enemy, false) };
            foreach (var attack in police.AttackCollider)
                attack.AddComponent<Collider>().gameObject.AddComponent<TriggerEnter>();
        }

        var citizen = Make("Citizen", null, true, "Untagged", new Vector3(0, 0, -110));
        citizen.AddComponent<Animator>();
        citizen.AddComponent<NavMeshAgent>();
        // Points builds root objects CitizenPoint1 to CitizenPoint3 at the three positions given.
        citizen.AddComponent<HumanAI>().Points = Points("CitizenPoint", new Vector3(0, 0, -120), new Vector3(10, 0, -120), new Vector3(10, 0, -130));
        var car = Make("Car", null, true, "Untagged", new Vector3(-60, 0, -20));
        for (int i = 1; i <= 4; i++)
            Make("Wheel" + i, car, true, "Untagged", new Vector3(i % 2 == 0 ? 1 : -1, 0, i <= 2 ? 1.5f : -1.5f)).AddComponent<wheelRotate>();
        car.AddComponent<Collider>();
        car.AddComponent<Animation>();
        car.AddComponent<NavMeshAgent>().speed = 8;
        // CarPoint1 is at the car's own starting position.
        car.AddComponent<MoveObjects>().points = Points("CarPoint", new Vector3(-60, 0, -20), new Vector3(-60, 0, -80), new Vector3(-100, 0, -80));

        // The camera looks along +z at the Cube, with a building behind it.
        var view = Make("MainCamera", null, true, "MainCamera", new Vector3(-30, 12, 0));
        view.AddComponent<Camera>();
        Wire(view.AddComponent<crosshairR>(), canvas, "cross");
        var cube = Make("Cube", null, true, "Cube", new Vector3(-30, 12, 10));
        cube.AddComponent<Collider>();
        cube.AddComponent<Rigidbody>();
        // The camera, the Cube and the Building share height 12 and x -30, with the Cube 10 units
        // ahead of the camera and the Building 40.
        Make("Building", null, true, "Untagged", new Vector3(-30, 12, 40)).AddComponent<Collider>();

        var water = Make("WaterSurface", null, true, "Untagged", new Vector3(0, -1, 0));
        var material = water.AddComponent<Renderer>().material;
        // Program's Fields prints a Material by this name, followed by its own fields.
        material.name = "Water";
        material.SetVector("WaveSpeed", new Vector4(19, 9, -16, -7));
        material.SetFloat("_WaveScale", 0.063f);
        water.AddComponent<WaterBasic>();
        water.AddComponent<GerstnerDisplace>();
    }

    static void BuildPlayerSelection()
    {
        var canvas = Make("Canvas");
        var selection = Make("PlayerSelection").AddComponent<PlayerSelection>();
        // Only Character1 starts active.
        selection.player = new[] { Make("Character1"), Make("Character2", null, false), Make("Character3", null, false) };
        Wire(selection, null, "animation");
        // Buttons activates at most the first: ButtonN1 is active and ButtonN2 inactive;
        // firstActive false leaves both ButtonP buttons and all three SelectButtons inactive.
        selection.ButtonN = Buttons("ButtonN", canvas, 2);
        selection.ButtonP = Buttons("ButtonP", canvas, 2, false);
        selection.SelectButton = Buttons("SelectButton", canvas, 3, false);
        Wire(selection, canvas, "TotalCoinsText Backb VideoButton");
        selection.VideoButton.AddComponent<Button>();
        Wire(selection, canvas, "BuyP1 BuyP2 BuyP3 SuccessPanel SorryPanel Lock1 Lock2 Lock3", false);
    }

    /// <summary>
    /// at defaults to the zero vector.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged", Vector3 at = default)
    {
        // The tag is set in the initializer, before the object is parented, positioned or
        // deactivated.
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = at;
        // SetActive comes last, after parenting, so an active child under an inactive parent is
        // still inactive in the hierarchy.
        g.SetActive(active);
        return g;
    }

    /// <summary>For each named field of c, an object named after it under parent, or an asset, set on the field.</summary>
    static void Wire(Component c, GameObject parent, string fields, bool active = true)
    {
        // Names are split on single spaces, so a double space would yield an empty field name.
        foreach (string field in fields.Split(' '))
        {
            // GetField finds only public fields; an unknown name gives null, and reading FieldType
            // then throws.
            var f = c.GetType().GetField(field);
            Type type = f.FieldType;
            // The type test uses ==, so only fields declared exactly as AudioClip or Texture get a
            // bare asset.
            if (type == typeof(AudioClip) || type == typeof(Texture))
            {
                // The asset comes from the parameterless constructor and gets the field's name; no
                // GameObject is made, and active has no effect.
                var asset = (Object)Activator.CreateInstance(type);
                asset.name = field;
                f.SetValue(c, asset);
                continue;
            }
            var g = Make(field, parent, active);
            // A GameObject field gets the object, a Transform field its transform, and any other
            // type is added to the object as a component.
            f.SetValue(c, type == typeof(GameObject) ? g : type == typeof(Transform) ? g.transform : (object)g.AddComponent(type));
        }
    }

    /// <summary>
    /// Every pickup is an active root object with a Collider and a minimap item.
    /// </summary>
    static GameObject Pickup(string name, Vector3 at, string tag = "Untagged")
    {
        var g = Make(name, null, true, tag, at);
        g.AddComponent<Collider>();
        g.AddComponent<bl_MiniMapItem>();
        return g;
    }

    /// <summary>
    /// Names count from 1, so Points("CarPoint", a, b, c) makes CarPoint1 to CarPoint3.
    /// </summary>
    static Transform[] Points(string name, params Vector3[] at) =>
        at.Select((p, i) => Make(name + (i + 1), null, true, "Untagged", p).transform).ToArray();

    /// <summary>
    /// Only button 1 can be active, and only when firstActive is true.
    /// </summary>
    static Button[] Buttons(string name, GameObject parent, int count, bool firstActive = true) =>
        Enumerable.Range(1, count).Select(i => Make(name + i, parent, firstActive && i == 1).AddComponent<Button>()).ToArray();
}
