/*
 * Plays single levels through Play.Run and checks what the game shows and stores: each level's
 * setup, the briefing and first-level tutorial, pickups and score, health loss, level complete and
 * fail, the pause menu's ads, fighting, the rope, the traffic and the player's skin. Each test
 * chooses a level first, then sends touch, leave, wait and click commands. Results are read from
 * show lines, from the prefs dump that Play.Run appends, or from counted log and error lines.
 * Play.Last takes the last printed value of a field, so a show must come after the step being
 * measured.
 */
using System.Linq;
using Xunit;

public class GamePlayTests
{
    /// <summary>
    /// Timer and TargetCash are matched with a space on each side, so Timer=170 cannot match inside
    /// a longer number. The story is matched only as a prefix because the full text runs on, as the
    /// briefing test shows. The player starts at x = 60 × level, so level 3 puts it at (180.00,
    /// 10.00, 0.00), and the Fly control is active on every level but the first.
    /// </summary>
    [Theory]
    [InlineData(1, 170, 60, "Hero, city is in great danger")]
    [InlineData(2, 70, 240, "Flying is best ability of Super Spider Hero, Show your flying skills by moving through the points")]
    [InlineData(3, 100, 60, "Spider, a house/building is in fire")]
    [InlineData(4, 100, 270, "Flying is best ability of Super Spider Hero, Show your flying skills by Getting the Coins")]
    [InlineData(5, 240, 60, " Hero, we have an emergency")]
    [InlineData(6, 210, 150, " City police is calling")]
    [InlineData(7, 210, 450, " Hero, its your duty")]
    [InlineData(8, 210, 150, "Gangster Boss")]
    [InlineData(9, 210, 210, "Hero, your task to complete this level")]
    [InlineData(10, 210, 300, "Lets have a final fight")]
    [InlineData(11, 400, 360, "Flying is best ability of Super Spider Hero, Show your flying skills by moving through the Rings")]
    [InlineData(12, 400, 240, "Hello Spider Hero, your task is to fight with Criminals")]
    [InlineData(13, 400, 540, "Flying is best ability of Super Spider Hero, Show your flying skills by moving through the Rings")]
    [InlineData(14, 400, 300, "Hello Spider Hero, your task is to fight with enemies")]
    [InlineData(15, 400, 210, " City police is calling")]
    [InlineData(16, 300, 720, " Flying is best ability")]
    [InlineData(17, 400, 270, " Hero, we have an emergency")]
    [InlineData(18, 400, 300, " Hero, we believe")]
    [InlineData(19, 400, 150, "Gangster Boss")]
    [InlineData(20, 400, 870, " Flying is best ability")]
    public void LevelSetUpPlacesThePlayerAndShowsTheLevel(int level, int timer, int target, string description)
    {
        string output = Play.Run($"click MenuManager.playlevel {level}\nshow GamePlay\nshow Player\nshow L{level}\nshow DiscriptionText\nshow Fly");
        Assert.Contains($" Timer={timer} ", output);
        Assert.Contains($" TargetCash={target} ", output);
        Assert.Contains($"story=\"{description}", output);
        Assert.Contains($"Player, active, tag Player, at ({60 * level}.00, 10.00, 0.00)", output);
        Assert.Contains($"L{level}, active", output);
        Assert.Contains(level > 1 ? "Fly, active" : "Fly, inactive", output);
    }

    /// <summary>
    /// DesOk is not clickable while the briefing is still being typed out; after ten seconds the
    /// full text is shown and DesOk can be pressed. Desok opens the tutorial panel, and ok closes
    /// it together with the briefing. Level 1's 170-second clock then reads 02 : 48, that is 168
    /// seconds left.
    /// </summary>
    [Fact]
    public void BriefingTypesOutThenOkStartsTheClockAndOkClosesTheTutorial()
    {
        string output = Play.Run("""
            click MenuManager.playlevel 1
            show DesOk
            wait 10
            show DesPnl
            click GamePlay.Desok
            show TutorialPnl
            click GamePlay.ok
            wait 1
            show DesPnl
            show TutorialPnl
            show TimerText
            """);
        Assert.Contains("DesOk, active, tag Untagged, at (0.00, 0.00, 0.00), facing (0.00, 0.00, 1.00), not clickable", output);
        Assert.Contains("  DiscriptionText, text \"Hero, city is in great danger please save your city and nation, reach as soon as possible to the destination mark and defuse the bomb\"\n  DesOk, clickable", output);
        Assert.Contains("TutorialPnl, active", output);
        Assert.Contains("DesPnl, inactive", output);
        Assert.Contains("TutorialPnl, inactive", output);
        Assert.Contains("text \" 02 : 48\"", output);
    }

    /// <summary>
    /// Run is hidden while the tutorial plays, and six seconds after Desok the first hint and its
    /// arrow are up. About forty seconds in, the panel has closed, Run is back and the prefs hold
    /// Tutorial = 1. A second run started from the file the first one saved skips the tutorial: the
    /// panel is already inactive right after Desok.
    /// </summary>
    [Fact]
    public void FirstLevelTutorialRunsItsHintsOnceAndIsStoredAsDone()
    {
        string first = Play.Run("""
            click MenuManager.playlevel 1
            show Run
            click GamePlay.Desok
            wait 6
            show TutorialText
            show ArrowWalk
            wait 35
            show TutorialPnl
            show Run
            """);
        Assert.Contains("Run, inactive", first);
        Assert.Contains("text \"Move Your Player Using JoyStick\"", first);
        Assert.Contains("ArrowWalk, active", first);
        Assert.Contains("TutorialPnl, inactive", first);
        Assert.Contains("Run, active", first);
        Assert.Contains("Tutorial = 1", first);
        string again = Play.Run("click MenuManager.playlevel 1\nclick GamePlay.Desok\nshow TutorialPnl\nshow Run", Play.Saved(first));
        Assert.Contains("TutorialPnl, inactive", again);
        Assert.Contains("Run, active", again);
    }

    /// <summary>
    /// Five of the six touches add 30 each, for 150, and Health ends at 125. The bomb and the
    /// injured person each reveal the object they lead to, and CarriedInjured is inactive at the
    /// end.
    /// </summary>
    [Fact]
    public void PickupsScoreThirtyAndRevealWhatTheyLeadTo()
    {
        string output = Play.Run("""
            click MenuManager.playlevel 1
            touch Player Bomb
            show bumbDres
            touch Player Checkpoint1
            touch Player Ring1
            touch Player Injured
            show Hospital1
            touch Player Hospital1
            touch Player HealthPack
            show GamePlay
            show HospitalEnemy
            show CarriedInjured
            """);
        Assert.Contains("bumbDres, active", output);
        Assert.Contains("Hospital1, active", output);
        Assert.Contains("HospitalEnemy, active", output);
        Assert.Contains("CarriedInjured, inactive", output);
        Assert.Equal(150, Play.Last(output, "Score"));
        Assert.Equal(125, Play.Last(output, "Health"));
        Assert.Equal(5, Play.Lines(output, "[minimap]").Length);
    }

    /// <summary>
    /// The enemy's touches on Checkpoint2 and Ring2 neither score nor remove them, since the player
    /// then touches both without error. Each second touch of the other five pickups fails with no
    /// active object, which gives exactly five such errors. The player's seven distinct pickups
    /// bring 180, six times 30.
    /// </summary>
    [Fact]
    public void EachPickupScoresOnceOnly()
    {
        string output = Play.Run("""
            click MenuManager.playlevel 20
            touch Enemy1 Checkpoint2
            touch Enemy1 Ring2
            touch Player Checkpoint2
            touch Player Ring2
            touch Player Checkpoint1
            touch Player Checkpoint1
            touch Player Ring1
            touch Player Ring1
            touch Player Bomb
            touch Player Bomb
            touch Player Hospital4
            touch Player Hospital4
            touch Player HealthPack
            touch Player HealthPack
            show GamePlay
            """);
        Assert.Equal(180, Play.Last(output, "Score"));
        Assert.Equal(125, Play.Last(output, "Health"));
        Assert.Equal(5, output.Split("error: no active object").Length - 1);
    }

    /// <summary>
    /// Six checkpoints on level 2 leave InGameDes hidden, and the seventh shows it along with
    /// GreenPoint. On level 20 the seventh ring likewise reveals RingEnemy and RingDes. Contains
    /// only checks that each state was printed somewhere; the show order puts the inactive state
    /// before the reveal.
    /// </summary>
    [Fact]
    public void CheckpointsAndRingsRevealAtTheirThresholds()
    {
        string checkpoints = string.Concat(Enumerable.Range(1, 6).Select(i => $"touch Player Checkpoint{i}\n"));
        string output = Play.Run($"click MenuManager.playlevel 2\n{checkpoints}show InGameDes\ntouch Player Checkpoint7\nshow InGameDes\nshow GreenPoint");
        Assert.Contains("InGameDes, inactive", output);
        Assert.Contains("InGameDes, active", output);
        Assert.Contains("GreenPoint, active", output);
        string rings = string.Concat(Enumerable.Range(1, 6).Select(i => $"touch Player Ring{i}\n"));
        output = Play.Run($"click MenuManager.playlevel 20\n{rings}show RingEnemy\ntouch Player Ring7\nshow RingEnemy\nshow RingDes");
        Assert.Contains("RingEnemy, inactive", output);
        Assert.Contains("RingEnemy, active", output);
        Assert.Contains("RingDes, active", output);
    }

    /// <summary>
    /// The hazard triggers Hit and takes Health to 99. Splitting on the GamePlay show lines and
    /// skipping two pieces leaves the three shows after the water touch. After two seconds in the
    /// water Health sits between 70 and 95, and the two shows after leaving read the same value, so
    /// draining stops once the player is out.
    /// </summary>
    [Fact]
    public void HazardHitsAndWaterDrainsHealthUntilLeft()
    {
        string output = Play.Run("click MenuManager.playlevel 1\ntouch Player Hazard\nshow Player\nshow GamePlay\ntouch Player Water\nwait 2\nshow GamePlay\nleave Player Water\nwait 1.1\nshow GamePlay\nwait 1\nshow GamePlay");
        Assert.Contains("[sound] HitSound", output);
        Assert.Contains("Hit=triggered", output);
        Assert.Contains(" Health=99 ", output);
        float[] health = output.Split("\nGamePlay, ").Skip(2).Select(s => Play.Last(s, "Health")).ToArray();
        Assert.InRange(health[0], 70, 95);
        Assert.Equal(health[1], health[2]);
    }

    /// <summary>
    /// Two checkpoints at 30 each reach level 1's target of 60. At 2.8 seconds the complete panel
    /// is still hidden, and by 3.1 it shows 60 cash and 50 coins. The prefs lines are checked as
    /// one block because PlayerPrefs keeps keys in ordinal order, where upper case sorts before
    /// lower case, so level2 follows TotalCoins.
    /// </summary>
    [Fact]
    public void ReachingTheTargetCompletesTheLevelAfterThreeSeconds()
    {
        string output = Play.Run("""
            click MenuManager.playlevel 1
            touch Player Checkpoint1
            touch Player Checkpoint2
            wait 2.8
            show CompletePnl
            wait 0.3
            show CompletePnl
            """);
        Assert.Contains("CompletePnl, inactive", output);
        Assert.Contains("CompletePnl, active, tag Untagged, at (0.00, 0.00, 0.00), facing (0.00, 0.00, 1.00)\n  TotalCashText, text \"60\"\n  LevelCashText, text \"60\"\n  CoinsText, text \"50\"", output);
        Assert.Contains("[sound] Levelcomp", output);
        Assert.Contains("ToatalUnlockLevels = 2\nTotalCash = 60\nTotalCoins = 50\nlevel2 = 1\n", output);
    }

    /// <summary>
    /// Level 2's target is 240, which eight checkpoints at 30 each reach exactly.
    /// </summary>
    static readonly string EightCheckpoints = string.Concat(Enumerable.Range(1, 8).Select(i => $"touch Player Checkpoint{i}\n"));

    /// <summary>
    /// On level 2 with no RateUs stored, the rate panel comes first and RateNo moves on to the
    /// complete panel. With RateUs 1 the complete panel shows at once. Level 3 is odd, and two
    /// rings at 30 meet its target of 60 without any rate panel.
    /// </summary>
    [Fact]
    public void EvenLevelsShowTheRatePanelFirstUntilRated()
    {
        string unrated = Play.Run($"click MenuManager.playlevel 2\n{EightCheckpoints}wait 3.1\nshow RatePnl\nshow CompletePnl\nclick GamePlay.RateNo\nshow CompletePnl");
        Assert.Contains("RatePnl, active", unrated);
        Assert.Contains("CompletePnl, inactive", unrated);
        Assert.Contains("CompletePnl, active", unrated);
        string rated = Play.Run($"click MenuManager.playlevel 2\n{EightCheckpoints}wait 3.1\nshow RatePnl\nshow CompletePnl", "int First 1\nint RateUs 1");
        Assert.Contains("RatePnl, inactive", rated);
        Assert.Contains("CompletePnl, active", rated);
        string odd = Play.Run("click MenuManager.playlevel 3\ntouch Player Ring1\ntouch Player Ring2\nwait 3.1\nshow RatePnl");
        Assert.Contains("RatePnl, inactive", odd);
    }

    /// <summary>
    /// Completing level 1 with five levels already unlocked leaves the count at 5 while still
    /// paying the 50 coins.
    /// </summary>
    [Fact]
    public void ReplayingAnEarlierLevelUnlocksNothing()
    {
        string output = Play.Run("click MenuManager.playlevel 1\ntouch Player Ring1\ntouch Player Ring2\nwait 3.1", "int First 1\nint ToatalUnlockLevels 5");
        Assert.Contains("ToatalUnlockLevels = 5\n", output);
        Assert.Contains("TotalCoins = 50\n", output);
    }

    /// <summary>
    /// Checkpoint1 earns 30 before the water drains the player's health within twelve seconds. The
    /// fail panel shows that 30 as both total and level cash, and it is kept in TotalCash.
    /// </summary>
    [Fact]
    public void HealthGoneKillsThePlayerAndShowsTheFailPanel()
    {
        string output = Play.Run("click MenuManager.playlevel 1\ntouch Player Checkpoint1\ntouch Player Water\nwait 12\nshow Player\nshow FailPnl");
        Assert.Contains("Death=triggered", output);
        Assert.Contains("[sound] DeathSound", output);
        Assert.Contains("[sound] LevelFail", output);
        Assert.Contains("FailPnl, active, tag Untagged, at (0.00, 0.00, 0.00), facing (0.00, 0.00, 1.00)\n  TotalfailText, text \"30\"\n  Levelfailcashtext, text \"30\"", output);
        Assert.Contains("TotalCash = 30\n", output);
    }

    /// <summary>
    /// Level 2's clock runs 70 seconds. One second past it the fail panel is still hidden, and two
    /// seconds later it is up, 73 seconds after Desok.
    /// </summary>
    [Fact]
    public void TimeUpFailsTheLevelThreeSecondsLater()
    {
        string output = Play.Run("click MenuManager.playlevel 2\nclick GamePlay.Desok\nwait 71\nshow FailPnl\nwait 2\nshow FailPnl\nshow Player");
        Assert.Contains("FailPnl, inactive", output);
        Assert.Contains("FailPnl, active", output);
        Assert.Contains("Death=triggered", output);
    }

    /// <summary>
    /// The pause shows a time scale of 0 and lists PausePnl with nothing after its name.
    /// Substring(6, Length − 12) cuts each ad line down to its network and kind by dropping the
    /// six-character "[ads] " and " shown". Length − 2 == 2 holds only when the split gives four
    /// pieces, that is, three occurrences of the message.
    /// </summary>
    [Fact]
    public void PauseResumeRestartMenuAndNextEachCallTheirAd()
    {
        string output = Play.Run("""
            click MenuManager.playlevel 1
            click GamePlay.pause
            show
            click GamePlay.Resume
            show PausePnl
            click GamePlay.Restart
            click GamePlay.Menu
            show MenuPnl
            click MenuManager.playlevel 1
            click GamePlay.Next
            show LevelPnl
            """);
        Assert.Contains("timeScale 0,", output);
        Assert.Contains("  PausePnl\n", output);
        Assert.Contains("PausePnl, inactive", output);
        Assert.Contains("MenuPnl, active", output);
        Assert.Contains("LevelPnl, active", output);
        Assert.Equal(new[] { "AdMob interstitial", "AdMob interstitial", "Unity Ads video", "Heyzap video", "AdMob interstitial", "AdMob interstitial", "AdMob interstitial", "AdMob interstitial" },
            Play.Ads(output).Select(l => l.Substring(6, l.Length - 12)));
        Assert.Equal(2, output.Split("GamePlay.Tutorial couldn't be called").Length - 2);
    }

    /// <summary>
    /// Rate, clicked on the rate panel after level 2, opens the store page, moves on to the
    /// complete panel and stores RateUs = 1.
    /// </summary>
    [Fact]
    public void RateOpensTheStorePageAndStoresIt()
    {
        string output = Play.Run($"click MenuManager.playlevel 2\n{EightCheckpoints}wait 3.1\nclick GamePlay.Rate\nshow CompletePnl");
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.flying.spider.superhero", output);
        Assert.Contains("CompletePnl, active", output);
        Assert.Contains("RateUs = 1\n", output);
    }

    /// <summary>
    /// The three arguments after the method name appear as level, item_name and Time Spend in the
    /// analytics line.
    /// </summary>
    [Fact]
    public void LevelUpAnalytics()
    {
        string output = Play.Run("click MenuManager.playlevel 3\nclick GamePlay.AnalyticsLevelup 3 Fire 12.5");
        Assert.Contains("[analytics] level_up level=3 item_name=Fire Time Spend=12.5\n", output);
    }

    /// <summary>
    /// After two seconds Enemy1 stands at (61.15, 10.00, 1.15), near the player's start at (60, 10,
    /// 0). Each kick followed by a touch takes 3 health from Enemy2 in the next test, and here
    /// three such kicks kill Enemy1. The money then appears at (63.15, 11.00, 1.15), two up in x
    /// and one in y from where Enemy1 was shown. TotalEnemy reads 2, and 5.1 seconds later Enemy1
    /// no longer exists.
    /// </summary>
    [Fact]
    public void EnemiesChaseAttackAndDieAtZeroHealth()
    {
        string output = Play.Run("""
            click MenuManager.playlevel 1
            wait 2
            show Enemy1
            click PoliceMan.FncAttack True
            touch AttackCollider1 Player
            show Player
            show GamePlay
            click MoveBehaviour.FightKick
            touch PlayerKick Enemy1
            click MoveBehaviour.FightKick
            touch PlayerKick Enemy1
            click MoveBehaviour.FightKick
            touch PlayerKick Enemy1
            show GamePlay
            show Money(Clone)
            show Enemy1
            wait 5.1
            show Enemy1
            """);
        Assert.Contains("Enemy1, active, tag Enemy, at (61.15, 10.00, 1.15)", output);
        Assert.Contains("KickPunch=True", output);
        Assert.Contains("Hit=triggered", output);
        Assert.Contains(" Health=99 ", output);
        Assert.Contains("Money(Clone), active, tag Untagged, at (63.15, 11.00, 1.15)", output);
        Assert.Contains(" TotalEnemy=2 ", output);
        Assert.Contains("PoliceMan (disabled)", output);
        Assert.Contains("[minimap] Enemy1 hidden", output);
        Assert.Contains("error: no object Enemy1", output);
    }

    /// <summary>
    /// A touch without FightKick leaves Enemy2 at 9. A touch after a kick takes it to 6 and spawns
    /// the punch particle. A touch a second later with no new kick leaves it at 6.
    /// </summary>
    [Fact]
    public void OnlyAKickHitsAnEnemyAndSpawnsThePunchParticle()
    {
        string output = Play.Run("""
            click MenuManager.playlevel 1
            touch PlayerKick Enemy2
            show Enemy2
            click MoveBehaviour.FightKick
            touch PlayerKick Enemy2
            show Enemy2
            show PunchParticle(Clone)
            wait 1
            touch PlayerKick Enemy2
            show Enemy2
            """);
        Assert.Equal(new[] { 9f, 6f, 6f }, output.Split("\nEnemy2, ").Skip(1).Select(s => Play.Last(s, "Health")));
        Assert.Contains("PunchParticle(Clone), active", output);
        Assert.Contains("[sound] HitSoundF", output);
    }

    /// <summary>
    /// Rayhit turns the rope line on and pulls the cube near the player, whose x is 60 on level 1,
    /// so the cube's x reads 56 and a fraction. The rig log line is printed once, and
    /// LineRendrerOff turns the line off.
    /// </summary>
    [Fact]
    public void RopePullsTheCubeToThePlayerAndItsLineGoesOff()
    {
        string output = Play.Run("""
            click MenuManager.playlevel 1
            click Rope.Rayhit
            show Rope
            wait 5
            show Cube
            click Rope.LineRendrerOff
            wait 1
            show Rope
            """);
        Assert.Contains("LineRenderer: enabled=True", output);
        Assert.Contains("Cube, active, tag Cube, at (56.", output);
        Assert.Single(Play.Lines(output, "[log] rig"));
        Assert.Contains("LineRenderer: enabled=False", output);
    }

    /// <summary>
    /// The crosshair's colour is read from each cross line: red while the cube is there, and white
    /// after the rope has pulled it.
    /// </summary>
    [Fact]
    public void CrosshairIsRedOverTheCubeAndWhiteOnceItIsGone()
    {
        string output = Play.Run("click MenuManager.playlevel 1\nshow cross\nclick Rope.Rayhit\nwait 5\nshow cross");
        Assert.Equal(new[] { "RGBA(1, 0, 0, 1)", "RGBA(1, 1, 1, 1)" }, Play.Lines(output, "cross, ").Select(l => l.Substring(l.IndexOf("RGBA"))));
    }

    /// <summary>
    /// Between the first and second shows Enemy3 touches the car, and neither the car's line nor
    /// the wheel's facing changes. After Enemy3 leaves, both change within a second. Only one error
    /// line appears in the whole run, and the citizen is at (2.10, 0.00, -119.47).
    /// </summary>
    [Fact]
    public void CitizenWalksAndTheCarStopsWhileSomeoneIsInFront()
    {
        string output = Play.Run("""
            click MenuManager.playlevel 1
            wait 1
            touch Enemy3 Car
            show Car
            show Wheel1
            wait 1
            show Car
            show Wheel1
            leave Enemy3 Car
            wait 1
            show Car
            show Wheel1
            show Citizen
            """);
        string[] car = Play.Lines(output, "Car, ");
        string[] wheel = Play.Lines(output, "Wheel1, ").Select(l => l.Substring(l.IndexOf("facing"))).ToArray();
        Assert.Equal(car[0], car[1]);
        Assert.NotEqual(car[1], car[2]);
        Assert.Equal(wheel[0], wheel[1]);
        Assert.NotEqual(wheel[1], wheel[2]);
        Assert.Contains("NavMeshAgent (disabled)", output);
        Assert.Contains("wheelRotate (disabled)", output);
        Assert.Contains("  wheelRotate: \n", output);
        Assert.Single(Play.Lines(output, "[error]"));
        Assert.Contains("Citizen, active, tag Untagged, at (2.10, 0.00, -119.47)", output);
    }

    /// <summary>
    /// With Buy2 stored, the body starts with the P2 texture, and each button then sets its own.
    /// Substring(0, 2) keeps only the first two characters of each texture name.
    /// </summary>
    [Fact]
    public void BoughtCharacterSkinsThePlayerAndTheButtonsSetTheirs()
    {
        string output = Play.Run("""
            click MenuManager.playlevel 1
            show Body
            click PlayerTexture.P1Texture1
            show Body
            click PlayerTexture.P3Texture3
            show Body
            click PlayerTexture.P2Texture2
            show Body
            """, "int First 1\nint Buy2 1");
        Assert.Equal(new[] { "P2", "P1", "P3", "P2" }, output.Split("mainTexture=").Skip(1).Select(s => s.Substring(0, 2)));
    }

    /// <summary>
    /// The bare show lists the water keyword among the shader keywords, and the wave offset printed
    /// one second later differs from the first one.
    /// </summary>
    [Fact]
    public void WaterSurfaceSetsItsKeywordAndMovesItsWaves()
    {
        string output = Play.Run("click MenuManager.playlevel 1\nshow\nshow WaterSurface\nwait 1\nshow WaterSurface");
        Assert.Contains("shader keywords: WATER_VERTEX_DISPLACEMENT_ON\n", output);
        var offsets = output.Split("_WaveOffset=").Skip(1).Select(s => s.Substring(0, s.IndexOf(')'))).ToArray();
        Assert.Equal(2, offsets.Length);
        Assert.NotEqual(offsets[0], offsets[1]);
    }
}
