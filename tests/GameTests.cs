/*
 * Drives the game's scenes through the Play helpers and checks each feature by its visible
 * effects. A test loads a scene, or calls Play.Level to reach level 1 with the countdown over. It
 * feeds input with Host.Hold and Host.Press, advances time with Host.Run or Play.Frame, then
 * asserts on positions, component fields, static counters and the clip names gathered in
 * Host.Clips. Static fields such as Score_Manager.score, Player_script.Player_Level and
 * Data_script's values outlive a scene, so tests either set them first or check that a scene load
 * resets them. Pool, at the end, reads an enemy's speed inside a pool and outside it.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// One test for each thing the game does, then the rules that they rest on.
public class GameTests
{
    [Fact]
    public void DifficultyLabelFollowsTheSliderAndTheMenuMusicPlays()
    {
        // Clip counts here include only clips recorded after Load emptied the list at the end of
        // its first frame.
        Play.Load(0);
        Slider slider = Play.Find("Slider").GetComponent<Slider>();
        // Each pair is a slider value and the label expected one frame after it is set, so 0 maps
        // to Hard and 2.5 to Medium.
        foreach (var (value, label) in new[] { (1f, "Easy"), (2.5f, "Medium"), (0f, "Hard") })
        {
            slider.value = value;
            Play.Frame();
            Assert.Equal(label, Play.Text("Label"));
        }
        Assert.Equal(1, Play.Count("MainMenuMusic"));
    }

    [Fact]
    public void LevelButtonsStoreTheDifficultyAndLoadTheirScenes()
    {
        // The menu is reloaded on each pass, since calling a level method leaves the menu for that
        // level's scene, 1 to 6.
        for (int level = 1; level <= 6; level++)
        {
            Play.Load(0);
            Main_Menu menu = Object.FindObjectOfType<Main_Menu>();
            // 2.7 is expected to be stored as difficulty 2, so the value is cut down to a whole
            // number rather than rounded.
            menu.MySlider.value = 2.7f;
            // The six level methods are called by name through reflection, and two frames let the
            // scene switch complete.
            typeof(Main_Menu).GetMethod("Level" + level).Invoke(menu, null);
            Play.Frame(2);
            Assert.Equal((level, 2), (SceneManager.GetActiveScene().buildIndex, Data_script.difficulty_level));
        }
        // After the last pass, level 6 is active and its small enemy starts with 20 health at
        // difficulty 2.
        Assert.Equal(20, Play.Find("SmallEnemy").GetComponent<Enemy_Health_Manager>().HealthLevel);
    }

    [Fact]
    public void QuitClicksAndQuits()
    {
        Play.Load(0);
        Object.FindObjectOfType<Main_Menu>().Quit();
        Assert.True(Host.Quitting);
        Assert.Equal(1, Play.Count("ButtonClick"));
        // Quitting is a static flag, so it is cleared here or it would still be true in the next
        // test.
        Host.Quitting = false;
    }

    [Fact]
    public void CountdownShowsThreeTwoOneGoThenThePlayer()
    {
        Play.Load(1);
        GameObject counter = Play.Find("Counter");
        // Each pass waits 0.5 s, checks the text, then waits 0.52 s more, so checks fall at 0.5,
        // 1.52, 2.54 and 3.56 s. By 4.68 s the player exists and the countdown object is gone,
        // which is why Play.Level runs 4.1 s.
        foreach (string shown in new[] { "3..", "2..", "1..", "GO!" })
        {
            Host.Run(0.5f);
            Assert.Equal(shown, counter.GetComponent<TextMeshProUGUI>().text);
            Assert.Null(Play.Find("Player"));
            Host.Run(0.52f);
        }
        Host.Run(0.6f);
        Assert.NotNull(Play.Find("Player"));
        Assert.Null(Play.Find("Countdown"));
    }

    [Fact]
    public void ArrowsDriveAndTurnTheTank()
    {
        GameObject player = Play.Level();
        Animator anim = player.GetComponent<Animator>();
        // With both axes held for 0.52 s, the tank ends at (1.5, -3.5), 1.5 units along each axis
        // from its start at (0, -5), facing -x.
        Host.Hold("Horizontal", 1f);
        Host.Hold("Vertical", 1f);
        Host.Run(0.52f);
        Assert.Equal((1.5f, -3.5f), (MathF.Round(player.transform.position.x, 2), MathF.Round(player.transform.position.y, 2)));
        Assert.Equal(-1f, player.transform.up.x, 3);
        Assert.True(anim.GetBool("Moves"));
        // Dropping Horizontal turns the tank to face -y within one frame, and dropping Vertical as
        // well clears Moves.
        Host.Hold("Horizontal", 0f);
        Play.Frame();
        Assert.Equal(-1f, player.transform.up.y, 3);
        Host.Hold("Vertical", 0f);
        Play.Frame();
        Assert.False(anim.GetBool("Moves"));
    }

    [Fact]
    public void SpaceFiresOneShellAtLevelOneAndTwoAtLevelTwo()
    {
        Play.Level();
        Host.Press(KeyCode.Space);
        Play.Frame();
        // The shell appears at y -4.3, 0.7 ahead of the tank at y -5.
        Assert.Equal(-4.3f, Play.Find("Shell(Clone)").transform.position.y, 3);
        // A second press right after the first adds no Shot clip, as the count stays at 1.
        Host.Press(KeyCode.Space);
        Host.Run(0.5f);
        Assert.Equal(1, Play.Count("Shot"));
        // At Player_Level 2, one press spawns two shells at x -0.4 and 0.4 and one more Shot clip.
        // The first shell is gone by then, as only two Bullet_script objects remain.
        Player_script.Player_Level = 2;
        Host.Press(KeyCode.Space);
        Play.Frame();
        Assert.Equal(2, Play.Count("Shot"));
        Assert.Equal(new[] { -0.4, 0.4 }, Object.FindObjectsOfType<Bullet_script>().Select(b => Math.Round(b.transform.position.x, 2)).OrderBy(x => x));
    }

    [Fact]
    public void PlayerShellFliesTheWayTheTankFacedThroughLavaIntoAnEnemy()
    {
        Play.Level();
        GameObject enemy = Play.Find("SmallEnemy");
        // Speed 0 keeps the target still at (8, -5), beyond the lava around x 5.
        enemy.GetComponent<Enemy_Small_script>().speed = 0f;
        enemy.transform.position = Play.At(8f, -5f);
        // One frame of Horizontal turns the tank toward +x. The shell then crosses the lava and
        // cuts the enemy's health from 20 to 5, a 15 point hit, with an explosion 0.6 short of the
        // enemy and no BulletColision clip.
        Host.Hold("Horizontal", 1f);
        Play.Frame();
        Host.Hold("Horizontal", 0f);
        Host.Press(KeyCode.Space);
        Host.Run(1f);
        Assert.Equal(5, enemy.GetComponent<Enemy_Health_Manager>().HealthLevel);
        Assert.Equal((1, 0), (Play.Count("BulletInTank"), Play.Count("BulletColision")));
        Assert.Equal(1, Play.Explosions(7.4f, -5f));
    }

    [Fact]
    public void EnemyAtNoHealthExplodesScoresAndCountsAKill()
    {
        Play.Level(difficulty: 2);
        GameObject enemy = Play.Find("MediumEnemy");
        // At difficulty 2, the medium enemy survives 39 damage and dies on the 40th point, giving
        // 100 score and one kill in the next frame.
        enemy.GetComponent<Enemy_Health_Manager>().Damage(39);
        Play.Frame();
        // A UnityEngine.Object converts to false once destroyed, so this checks the enemy still
        // exists.
        Assert.True(enemy);
        enemy.GetComponent<Enemy_Health_Manager>().Damage(1);
        Play.Frame();
        Assert.False(enemy);
        Assert.Equal((100, 1, 1), (Score_Manager.score, Score_Manager.kills, Play.Count("TankExplode")));
        Assert.Equal(1, Play.Explosions(enemy.transform.position.x, 3f));
    }

    [Fact]
    public void SmallEnemyDrivesFiresEveryDelayAndTurnsAtTheWall()
    {
        Play.Level();
        // Removing the medium enemy leaves only the small one's EnemyShot clips: two in 4 s, while
        // it covers 8 units, a speed of 2.
        Object.Destroy(Play.Find("MediumEnemy"));
        GameObject small = Play.Find("SmallEnemy");
        float x = small.transform.position.x;
        Host.Run(4f);
        Assert.Equal(x + 8f, small.transform.position.x, 1);
        Assert.Equal(2, Play.Count("EnemyShot"));
        // Two more seconds bring it to the wall, after which it no longer faces +x.
        Host.Run(2f);
        Assert.True(small.transform.up.x < 0.5f);
    }

    [Fact]
    public void MediumEnemyFiresThreePairedVolleysASecondApartThenWaits()
    {
        Play.Load(1);
        // With the small enemy silenced, 2.1 s gives three EnemyShot clips and six shells, one
        // pair at y 2.7 and 3.3 per clip.
        Play.Find("SmallEnemy").GetComponent<Enemy_Small_script>().CanShoot = false;
        Host.Run(2.1f);
        Assert.Equal(3, Play.Count("EnemyShot"));
        Assert.Equal(new[] { 2.7, 3.3, 2.7, 3.3, 2.7, 3.3 }, Object.FindObjectsOfType<Enemy_Bullet_script>().Select(b => Math.Round(b.transform.position.y, 1)));
        // Up to 6.1 s no new clip is counted, and by 11.1 s three more volleys have fired.
        Host.Run(4f);
        Assert.Equal(3, Play.Count("EnemyShot"));
        Host.Run(5f);
        Assert.Equal(6, Play.Count("EnemyShot"));
        Assert.Equal(-3.1f, Play.Find("MediumEnemy").transform.position.x, 1);
    }

    [Fact]
    public void EnemiesTurnAtAWallAndWhileTouchingAnother()
    {
        Play.Load(1);
        GameObject small = Play.Find("SmallEnemy"), medium = Play.Find("MediumEnemy");
        // Placed at x 11 and -11, each enemy turns away from that side within one frame.
        small.transform.position = Play.At(11f, 0f);
        medium.transform.position = Play.At(-11f, 0f);
        Play.Frame();
        Assert.True(small.transform.up.x < 0.5f && medium.transform.up.x > -0.5f);
        // Both at the origin overlap, and one frame changes the facing of each.
        small.transform.position = medium.transform.position = Play.At(0f, 0f);
        Vector3 smallUp = small.transform.up, mediumUp = medium.transform.up;
        Play.Frame();
        Assert.NotEqual(smallUp, small.transform.up);
        Assert.NotEqual(mediumUp, medium.transform.up);
    }

    [Fact]
    public void EnemyShellDamagesThePlayerAndTheSliderNeverShowsBelowZero()
    {
        GameObject player = Play.Level();
        // An enemy shell placed at (-2, -5) hits the player at (0, -5) within 0.5 s. That costs 2
        // damage, from 20 to 18, with an explosion near x -0.6 and one BulletInTank clip.
        Object.Instantiate(Play.Find("SmallEnemy").GetComponent<Enemy_Small_script>().enemy_bullet, Play.At(-2f, -5f), Quaternion.identity);
        Host.Run(0.5f);
        Slider slider = Play.Find("Health").GetComponent<Slider>();
        Player_Health_Manager health = player.GetComponent<Player_Health_Manager>();
        Assert.Equal((18f, 18f, 1), (health.HealthLevel, slider.value, Play.Count("BulletInTank")));
        Assert.Equal(1, Play.Explosions(-0.6f, -5f));
        // Health may go to -2 while the slider stops at 0.
        health.Damage(20);
        Assert.Equal((-2f, 0f), (health.HealthLevel, slider.value));
    }

    [Fact]
    public void PlayerAtNoHealthExplodesAndShowsTheDeathPanel()
    {
        GameObject player = Play.Level();
        AudioSource music = Object.FindObjectOfType<AudioManager>().sounds[0].sourse;
        // 20 damage from full health kills the player in one frame. The player is deactivated, the
        // first sound stops, and the end camera, death panel, explosion and fail music appear,
        // with no win panel.
        player.GetComponent<Player_Health_Manager>().Damage(20);
        Play.Frame();
        Assert.False(player.activeSelf || music.isPlaying);
        Assert.Equal((1, 1), (Play.Count("TankExplode"), Play.Count("FailMusic")));
        Assert.True(Play.Find("EndCamera") && Play.Find("DeathPanel") && Play.Explosions(0f, -5f) == 1);
        Assert.Null(Play.Find("WinPanel"));
    }

    [Fact]
    public void LevelIsWonWhenTheKillsReachTheEnemies()
    {
        // Level 1 is won at two kills, and one kill shows no win panel.
        GameObject player = Play.Level();
        Score_Manager.AddKills();
        Play.Frame();
        Assert.Null(Play.Find("WinPanel"));
        Score_Manager.AddKills();
        Play.Frame();
        Assert.False(player.activeSelf || Object.FindObjectOfType<AudioManager>().sounds[0].sourse.isPlaying);
        Assert.True(Play.Find("EndCamera") && Play.Find("WinPanel"));
        Assert.Equal(1, Play.Count("WinMusic"));
    }

    [Fact]
    public void DeathPanelShowsKillsAndScoreAndItsButtonsLoadScenes()
    {
        // Each button is tried on a fresh level: NextLevel loads scene 2, ReloadCurrentScene scene
        // 1 and GoToMenu scene 0.
        foreach (var (button, scene) in new[] { ("NextLevel", 2), ("ReloadCurrentScene", 1), ("GoToMenu", 0) })
        {
            GameObject player = Play.Level();
            Score_Manager.AddPoints(150);
            Score_Manager.AddKills();
            player.GetComponent<Player_Health_Manager>().Damage(20);
            // Three frames after the death, the panel shows the kill and the 150 points.
            Play.Frame(3);
            Assert.Equal("Kills: 1", Play.Text("Kills"));
            Assert.Equal("SCORE: 150", Play.Text("SCORE"));
            // With Escape pressed before the button, the last check still expects time scale 1,
            // GameIsPaused false and Data_script's score and kills back at 0.
            Host.Press(KeyCode.Escape);
            Play.Frame();
            typeof(Button_Death_Panel).GetMethod(button).Invoke(Object.FindObjectOfType<Button_Death_Panel>(), null);
            Play.Frame();
            Assert.Equal((scene, 0, 0, 1f, false), (SceneManager.GetActiveScene().buildIndex, Data_script.current_score, Data_script.current_Enemy_Kills, Time.timeScale, Player_Canvas_script.GameIsPaused));
        }
    }

    [Fact]
    public void PlayerShellBreaksABoxForPointsAndTheExtraBoxDropsItsLoot()
    {
        GameObject player = Play.Level();
        // Fired from (0, -5) at the box near (0, -2), the shell breaks it within 0.5 s for 100
        // points, a BoxDestroying clip and no BulletColision. A plain box leaves no LevelUp loot.
        Host.Press(KeyCode.Space);
        Host.Run(0.5f);
        Assert.Null(Play.Find("Box"));
        Assert.Equal((100, 1, 0), (Score_Manager.score, Play.Count("BoxDestroying"), Play.Count("BulletColision")));
        Assert.Equal(1, Play.Explosions(0f, -2f));
        Assert.Null(Play.Find("LevelUp(Clone)"));
        // A shell placed at (-4, -4.5) breaks the extra box, whose loot appears within 0.1 s.
        Object.Instantiate(player.GetComponent<Player_script>().bullet, Play.At(-4f, -4.5f), Quaternion.identity);
        Host.Run(0.1f);
        Assert.NotNull(Play.Find("LevelUp(Clone)"));
    }

    [Fact]
    public void DrivingOverThePickupLevelsTheTankUpUntilTheNextLevel()
    {
        GameObject player = Play.Level();
        // The pickup at (1.5, -5) is reached after 0.3 s of driving right. It raises the level to
        // 2, switches animator and sprite, plays LevelUp, removes itself and leaves an effect.
        Object.Instantiate(Play.Find("ExtraBox").GetComponent<Box_script>().Loot, Play.At(1.5f, -5f), Quaternion.identity);
        Host.Hold("Horizontal", 1f);
        Host.Run(0.3f);
        Assert.Equal((2, 2, "Tank2"), (Player_script.Player_Level, player.GetComponent<Animator>().GetInteger("Level"), player.GetComponent<SpriteRenderer>().sprite.name));
        Assert.Equal(1, Play.Count("LevelUp"));
        Assert.Null(Play.Find("LevelUp(Clone)"));
        Assert.NotNull(Play.Find("LevelUpEffect(Clone)"));
        // Loading level 2 puts Player_Level back to 1 after a frame.
        Play.Load(2);
        Play.Frame();
        Assert.Equal(1, Player_script.Player_Level);
    }

    [Fact]
    public void LandMineArmsWhenThePlayerComesNearAndHurtsItIfStillNear()
    {
        GameObject player = Play.Level();
        GameObject mine = Play.Find("LandMine");
        // (-4, -2.2) is close to the mine, which explodes near (-4, -1). One frame makes it fully
        // opaque and sets Detected.
        player.transform.position = Play.At(-4f, -2.2f);
        Play.Frame();
        Assert.Equal(1f, mine.GetComponent<SpriteRenderer>().color.a);
        Assert.True(mine.GetComponent<Animator>().GetBool("Detected"));
        // After 1 s with the player still near, the player takes 10 damage and the mine is gone.
        Host.Run(1f);
        Assert.Equal(10f, player.GetComponent<Player_Health_Manager>().HealthLevel);
        Assert.False(mine);
        Assert.Equal(1, Play.Explosions(-4f, -1f));
    }

    [Fact]
    public void LandMineArmedByAShellHurtsNobodyOnceThePlayerLeft()
    {
        GameObject player = Play.Level();
        GameObject mine = Play.Find("LandMine");
        // A shell placed on the mine arms it without the player.
        Object.Instantiate(player.GetComponent<Player_script>().bullet, Play.At(-4f, -1f), Quaternion.identity);
        Play.Frame();
        Assert.True(mine.GetComponent<Animator>().GetBool("Detected"));
        // The player is near for 0.5 s, then moved to (-4, -5) before the mine goes off, and keeps
        // all 20 health.
        player.transform.position = Play.At(-4f, -2.2f);
        Host.Run(0.5f);
        player.transform.position = Play.At(-4f, -5f);
        Host.Run(0.6f);
        Assert.False(mine);
        Assert.Equal(20f, player.GetComponent<Player_Health_Manager>().HealthLevel);
    }

    [Fact]
    public void LavaSlowsAndBurnsThePlayerAndSlowsSmallEnemies()
    {
        GameObject player = Play.Level();
        // 0.9 s in the lava at (5, -5) cuts speed to 1 and health from 20 to 16, and one frame at
        // (0, -5) sets speed 2.
        player.transform.position = Play.At(5f, -5f);
        Host.Run(0.9f);
        Assert.Equal((1f, 16f), (player.GetComponent<Player_script>().speed, player.GetComponent<Player_Health_Manager>().HealthLevel));
        player.transform.position = Play.At(0f, -5f);
        Play.Frame();
        Assert.Equal(2f, player.GetComponent<Player_script>().speed);
        // A small enemy reads 0.5 in lava and 1 once out.
        Assert.Equal((0.5f, 1f), Pool("SmallEnemy", 5f, -5f));
    }

    [Fact]
    public void WaterSlowsThePlayerAndSmallEnemies()
    {
        GameObject player = Play.Level();
        // Water at (0, -7) sets speed 1 and leaving sets 3, while a small enemy reads 1 in water
        // and 2 outside.
        player.transform.position = Play.At(0f, -7f);
        Play.Frame();
        Assert.Equal(1f, player.GetComponent<Player_script>().speed);
        player.transform.position = Play.At(0f, -5f);
        Play.Frame();
        Assert.Equal(3f, player.GetComponent<Player_script>().speed);
        Assert.Equal((1f, 2f), Pool("SmallEnemy", 0f, -7f));
    }

    [Fact]
    public void ScoreHudResetsShowsTheScoreAndClampsANegativeOne()
    {
        // Nonzero values set before the load show that the level start resets score, kills and
        // player level.
        Score_Manager.score = 300;
        Score_Manager.kills = 2;
        Player_script.Player_Level = 2;
        Play.Load(1);
        Play.Frame();
        Assert.Equal((0, 0, 1), (Score_Manager.score, Score_Manager.kills, Player_script.Player_Level));
        Text hud = Play.Find("Score").GetComponent<Text>();
        // The HUD shows 250 a frame later. Adding -400 would make -150, and after two frames both
        // score and text read 0.
        Score_Manager.AddPoints(250);
        Play.Frame();
        Assert.Equal("250", hud.text);
        Score_Manager.AddPoints(-400);
        Play.Frame(2);
        Assert.Equal((0, "0"), (Score_Manager.score, hud.text));
    }

    [Fact]
    public void EscapePausesAndResumesAndThePauseMenuLeavesTheLevel()
    {
        Play.Level();
        Score_Manager.AddPoints(100);
        Host.Press(KeyCode.Escape);
        // The pause menu shows score and kills while ScoreAndHealth is hidden. With timeScale 0,
        // two seconds leave the small enemy in place.
        Play.Frame();
        Assert.Equal(("SCORE: 100", "Kills: 0"), (Play.Text("SCORE"), Play.Text("Kills")));
        Assert.Null(Play.Find("ScoreAndHealth"));
        Vector3 enemy = Play.Find("SmallEnemy").transform.position;
        Host.Run(2f);
        Assert.Equal((0f, enemy), (Time.timeScale, Play.Find("SmallEnemy").transform.position));
        // A second Escape resumes, and the third pauses again before the loop.
        Host.Press(KeyCode.Escape);
        Play.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Play.Find("ScoreAndHealth") && !Play.Find("PauseMenu"));
        Host.Press(KeyCode.Escape);
        foreach (var (button, scene) in new[] { ("GoToMenu", 0), ("ReloadCurrentScene", 1) })
        {
            Score_Manager.AddPoints(100);
            Play.Frame();
            // The pause buttons are invoked by name, and each leaves time scale 1 and
            // current_score 0 although 100 points were added.
            typeof(Pause_Menu_script).GetMethod(button).Invoke(Object.FindObjectOfType<Pause_Menu_script>(), null);
            Play.Frame();
            Assert.Equal((scene, 1f, 0), (SceneManager.GetActiveScene().buildIndex, Time.timeScale, Data_script.current_score));
            // From the menu, Level1 loads level 1, while after a reload there is no Main_Menu, so
            // ?. skips the call. 4.2 s passes the countdown so Escape opens the pause menu for the
            // next pass.
            Object.FindObjectOfType<Main_Menu>()?.Level1();
            Host.Run(4.2f);
            Host.Press(KeyCode.Escape);
            Play.Frame();
            Assert.NotNull(Play.Find("PauseMenu"));
        }
    }

    [Fact]
    public void SoundManagerMakesASourcePerSoundAndPlaysAndStopsByName()
    {
        Play.Load(Scenes.Audio);
        Play.Frame();
        AudioManager manager = Object.FindObjectOfType<AudioManager>();
        // Twelve distinct sources means each sound has its own, each holding that sound's clip,
        // and the first sound plays at start.
        Assert.Equal(12, manager.sounds.Select(s => s.sourse).Distinct().Count());
        Assert.All(manager.sounds, s => Assert.Same(s.clip, s.sourse.clip));
        Assert.True(manager.sounds[0].sourse.isPlaying);
        manager.Stop("InGameMusic");
        // Names with no sound pass without throwing, and the clip list afterwards holds only
        // InGameMusic and Shot, in that order.
        manager.Play("Nope");
        manager.Stop("Nope");
        manager.Play("Shot");
        Assert.False(manager.sounds[0].sourse.isPlaying);
        Assert.Equal(new[] { "InGameMusic", "Shot" }, Host.Clips);
    }

    [Fact]
    public void CameraKeepsThePlayersStartingRotation()
    {
        GameObject player = Play.Level();
        // Turning the tank to face +x leaves the camera facing -y, as at the start.
        Host.Hold("Horizontal", -1f);
        Host.Run(0.1f);
        Assert.Equal(1f, player.transform.up.x, 3);
        Assert.Equal(-1f, Play.Find("MainCamera").transform.up.y, 3);
    }

    [Fact]
    public void EffectsRemoveThemselvesAfterTheirLifetime()
    {
        Play.Load(1);
        GameObject explosion = Object.Instantiate(Play.Find("SmallEnemy").GetComponent<Enemy_Health_Manager>().death_transform, Play.At(0f, 0f), Quaternion.identity);
        // The death effect lasts more than 0.4 s and less than 0.6 s.
        Host.Run(0.4f);
        Assert.True(explosion);
        Host.Run(0.2f);
        Assert.False(explosion);
    }

    [Fact]
    public void PlayerShellsPassThePlayerAndWaterAndExplodeOnAWall()
    {
        GameObject player = Play.Level();
        // With no rotation, the shell placed inside the player passes it and the water at y -7,
        // then bursts at y -7.9 within 0.4 s with one BulletColision clip.
        player.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        Object.Instantiate(player.GetComponent<Player_script>().bullet, player.transform.position, Quaternion.identity);
        Host.Run(0.4f);
        Assert.Null(Play.Find("Shell(Clone)"));
        Assert.Equal(1, Play.Count("BulletColision"));
        Assert.Equal(1, Play.Explosions(0f, -7.9f));
    }

    [Fact]
    public void EnemyShellsPassEnemiesShellsWaterAndLavaAndExplodeOnTheRest()
    {
        Play.Level();
        Transform shell = Play.Find("SmallEnemy").GetComponent<Enemy_Small_script>().enemy_bullet;
        Vector3[] starts = { Play.At(3f, -5f), Play.At(-2f, -7f), Play.At(0f, 3f), Play.At(0f, 0f), Play.At(0f, 0f), Play.At(-2f, -2f) };
        Transform[] shells = starts.Select(p => Object.Instantiate(shell, p, Quaternion.identity)).ToArray();
        // Only the shell from (-2, -2) is gone after 1.2 s, and the box still stands. Within 2 s
        // more, every shell is gone.
        Host.Run(1.2f);
        Assert.Equal(new[] { true, true, true, true, true, false }, shells.Select(s => (bool)s));
        Assert.NotNull(Play.Find("Box"));
        Host.Run(2f);
        Assert.DoesNotContain(shells, s => s);
    }

    [Fact]
    public void WaterAndLavaLeaveAnEnemyThatIsNotSmallAlone()
    {
        Play.Level();
        // Console output is captured while the medium enemy crosses lava and water, then restored
        // before the check that nothing was written. Its speed stays 1 in and out of each pool.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Assert.Equal((1f, 1f), Pool("MediumEnemy", 5f, -5f));
        Assert.Equal((1f, 1f), Pool("MediumEnemy", 0f, -7f));
        Console.SetOut(console);
        Assert.Equal("", log.ToString());
    }

    // The speed of the named enemy in a pool at x, y, then once it has left.
    static (float, float) Pool(string name, float x, float y)
    {
        GameObject enemy = Play.Find(name);
        // Reads Enemy_Small_script's speed, or Enemy_Medium_script's when the enemy has no small
        // script.
        Func<float> speed = () => enemy.GetComponent<Enemy_Small_script>()?.speed ?? enemy.GetComponent<Enemy_Medium_script>().speed;
        enemy.transform.position = new Vector3(x, y, 0f);
        // One frame in the pool and one at the origin, away from both pools, give the two
        // readings.
        Play.Frame();
        float inside = speed();
        enemy.transform.position = Play.At(0f, 0f);
        Play.Frame();
        return (inside, speed());
    }
}
