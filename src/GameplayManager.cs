/*
 * Runs one pitch-and-play cycle of a baseball game as a scene singleton. Before a pitch,
 * BeforeThrowBall asks BaseballSim whether a steal, wild pitch, passed ball or hit-by-pitch
 * happens. ThrowPitch then computes the trajectory that PitcherThrewBall launches through
 * FieldingManager. Hit (user tap) or HitInThrow (simulated batter) resolves contact into a hit
 * result, StartHitBall sets the ball and fielders moving, and HandleHitBallPlayEnd updates the
 * scoreboard and lineup and picks the next GameControl transition. Private menu callbacks are
 * handed to UIPlaying dialogs as Action delegates, and most of them just set a transition. Flags
 * shared between these steps, such as isStealing, isPickOff, isBunting and isHitByPitch, are
 * cleared at play end, so the calls must run in this order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Reached mostly through the static Instance assigned in Awake, and it works alongside the other
/// scene singletons (FieldingManager, BaseballSim, CameraManager, UIPlaying, GameControl), whose
/// instance fields it reads directly.
/// </summary>
public class GameplayManager : MonoBehaviour {

    //// Pitcher State
    public bool isEarly;

    //// Play State
    public bool isFinish;


    /// <summary>
    /// Set by ShowGoExtraBase from the hit result (2 for a double, 1 for a single, 0 otherwise) and
    /// read by GoExtraAction when it starts the runner and the throw.
    /// </summary>
    private int iBasesGainedBefore = 0;
    public float prePitchTime;

    
    /// <summary>
    /// Set either from the user's steal choice (StealAction) or by BaseballSim in BeforeThrowBall
    /// when the game style is not HitBall. While it is set, wild pitch, passed ball and
    /// hit-by-pitch are not rolled. HandleHitBallPlayEnd resets it.
    /// </summary>
    public bool isStealing = false;
    /// <summary>
    /// When set, StartPrePitchInHit runs another pickoff instead of a pitch. Only StartPickOff sets
    /// it and HandleHitBallPlayEnd clears it.
    /// </summary>
    private bool isPickOff = false;
    public bool isHitAndRun = false;
    public bool isHitByPitch = false;
    /// <summary>
    /// Selects the bunt animation in Hit and HitInThrow and the bunt sound in StartHitBall. It is
    /// cleared at play end.
    /// </summary>
    private bool isBunting = false;


    public bool showStart = false;
    /// <summary>
    /// Object shown by ShowBeginOfGame and hidden by EndBeginOfGame, together with the showStart
    /// flag.
    /// </summary>
    public GameObject tapPlay;


    /// <summary>
    /// Seconds since the scene started. Awake and Start zero it and Update adds each frame's delta.
    /// </summary>
    public float gameTime;

    public float fHitInThrow;

    #region Unity Method
    
    /// <summary>
    /// Countdown in seconds to bat-ball contact, decremented in Update while positive. The -1
    /// default marks that no contact is pending. Hit sets it to collision time minus the ball's
    /// current time, HitInThrow uses a fixed 0.1 and TestHit uses 0.5.
    /// </summary>
    public float fDidHitTime = -1.0f;

    #region Tutorial

    /// <summary>
    /// Wild-pitch and passed-ball flags for the current pitch. They are reset at the start of
    /// BeforeThrowBall and read in HandleHitBallPlayEnd to keep the same batter up.
    /// </summary>
    private bool flagWildPitch;
    private bool flagPassedBall;

    /// <summary>
    /// Must run before each pitch. It first sets the at-bat style. Then either the pitcher picks a
    /// pitch (HitBall style) or the steal decision is made. Finally, outside tutorials, it rolls at
    /// most one special pitch event and applies it.
    /// </summary>
    public void BeforeThrowBall() {
        // The stored team's innings played is passed to the sim for both style and pitch
        // selection.
        int iteamInningsPlayed = AppManager.instance.StoreManager.myTeamData.InningsPlayed;

        BaseballSim.instance.ComputeAndSetAtBatExpectedStyle(FieldingManager.instance.Pitcher.Data, FieldingManager.instance.Batter.Data,
            iteamInningsPlayed);

        if (gameStyle == EGameStyle.HitBall) {
            FieldingManager.instance.Pitcher.determinePitchTypeAndTarget(iteamInningsPlayed);
        } else {
            isStealing = BaseballSim.instance.ShouldStealInThrow();
        }

        flagWildPitch = false;
        flagPassedBall = false;

        if (!AppManager.instance.isTutorials)
        {
            // The else-if chain means only one event can be chosen per pitch: wild pitch beats
            // passed ball, which beats hit-by-pitch. A planned steal skips all three.
            if (!isStealing) {
                if (BaseballSim.instance.ShouldThePitcherThrowAWildPitch(FieldingManager.instance.Pitcher.Data)) {
                    flagWildPitch = true;
                } else if (BaseballSim.instance.ShouldTheCatcherAllowAPassedBall()) {
                    flagPassedBall = true;
                } else if (BaseballSim.instance.ShouldBatterBeHitByAPitch(FieldingManager.instance.Pitcher.Data, FieldingManager.instance.Batter.Data, false)) {
                    isHitByPitch = true;
                }
            }
        }

        // Steal, wild pitch and passed ball settle hitResult before the ball is thrown.
        // Hit-by-pitch only retargets the pitch, so the ball really travels toward the batter and
        // IsHitByPitch can detect it in flight.
        if (isStealing) {
            BaseballSim.instance.DetermineIfRunnerStealsSafely();
        } else if (flagWildPitch) {
            BaseballSim.instance.hitResult = BaseballSim.EHitResult.WildPitch;
        } else if (flagPassedBall) {
            BaseballSim.instance.hitResult = BaseballSim.EHitResult.PassedBall;
        } else if (isHitByPitch) {
            FieldingManager.instance.Pitcher.OverridePitchTypeAndTargetForHitByPitch(FieldingManager.instance.Batter);
        }
    }

    /// <summary>
    /// The mitt sound depends on whether the current pitch's style in TrajectoryManager.pitchData
    /// is FastMovement. Then the defending player at index 1 receives the ball at the pitcher's
    /// chosen target.
    /// </summary>
    public void CatcherCatchBall() {
        if (TrajectoryManager.pitchData[(int)FieldingManager.instance.Pitcher.currentPitch].pitchStyle == EPitchStyle.FastMovement) {
            AudioManager.instance.PlaySound(SoundIds.CatcherMitt3);
        } else {
            AudioManager.instance.PlaySound(SoundIds.CatcherMitt);
        }

        FieldingManager.instance.defendingPlayers[1].CatcherCatchBall(FieldingManager.instance.Pitcher.fHorizontalTarget, FieldingManager.instance.Pitcher.fVerticalTarget, FieldingManager.instance.Ball);
    }

    #endregion
    #region Gui Method

    /// <summary>
    /// End-of-inning auto callback. ShouldAuto always returns false, so the dialog is told auto
    /// mode is off.
    /// </summary>
    private void AutoAction() {
    }

    private bool ShouldAuto() {
        return false;
    }

    /// <summary>
    /// Bunt menu choice. The flag stays set through the swing and the hit sound and is cleared at
    /// play end.
    /// </summary>
    private void BuntAction() {
        isBunting = true;
        GameControl.instance.SetTransition(Transition.ThrowBall);
    }

    /// <summary>
    /// Back button of the change dialog. It returns to Restart without changing any player.
    /// </summary>
    private void ChangeBack() {
        GameControl.instance.SetTransition(Transition.Restart);
    }

    private void ChangeBatterAction() {
        GameControl.instance.SetTransition(Transition.ShowChange);
    }

    /// <summary>
    /// Passing true takes the first candidate, the same one GetIDForChangeBatter(true) supplied as
    /// choice1 in ShowChange. Passing false takes the second.
    /// </summary>
    private void ChangeBatterSelectionChoice1() {
        BaseballSim.instance.ManualPutInPinchHitter(true);
        GameControl.instance.SetTransition(Transition.Restart);
    }

    private void ChangeBatterSelectionChoice2() {
        BaseballSim.instance.ManualPutInPinchHitter(false);
        GameControl.instance.SetTransition(Transition.Restart);
    }

    /// <summary>
    /// Pitcher-change menu choice. It opens the same ShowChange transition as the batter change,
    /// and ShowChange picks the dialog from gameStyle.
    /// </summary>
    private void ChangePictcherAction() {
        GameControl.instance.SetTransition(Transition.ShowChange);
    }

    /// <summary>
    /// Passing true takes the first pitcher candidate, matching choice1 in ShowChange. Passing
    /// false takes the second.
    /// </summary>
    private void ChangePitcherSelectionChoice1() {
        BaseballSim.instance.ManualPutInNewPitcher(true);
        GameControl.instance.SetTransition(Transition.Restart);
    }

    private void ChangePitcherSelectionChoice2() {
        BaseballSim.instance.ManualPutInNewPitcher(false);
        GameControl.instance.SetTransition(Transition.Restart);
    }

    private void DismissBatterPopup() {
        GameControl.instance.SetTransition(Transition.ThrowBall);
    }

    /// <summary>
    /// Computes a pitch path only to draw it into testMesh. It leaves the launch fields
    /// targetTrajectory, targetTime and targetPitchType untouched, but it does overwrite
    /// targetWorldPoint and fSpeedCurrentPitch.
    /// </summary>
    public void DrawPitch(float targetX, float targetY, EPitchType type, EHandedness hand, int iArmRating) {
        // Integer division turns the rating into a 0-10 style step, for example 73 becomes 7.
        iArmRating /= 10;
        Vector3 releasePosition = FieldingManager.instance.Pitcher.GetReleasePosition();
        float curveMultiplier = FieldingManager.instance.Pitcher.GetCurveMultiplier();

        targetWorldPoint = BaseballSim.instance.targetBox.CalculateTargetWorldPoint(targetX, targetY);

        fSpeedCurrentPitch = BaseballSim.instance.CalculatePitchSpeedForPitchTypeAndArmRating(type, iArmRating);

        // Converts miles per hour to feet per second (5280/3600): 90 mph becomes 132 ft/s.
        float speed = 1.466667f * fSpeedCurrentPitch;

        // Arm step 5 gives 0.79, and each step up or down adds or subtracts 0.035. Step 7 gives
        // 0.86 and step 10 gives 0.965.
        float rate = 0.79f + (iArmRating - 5) * 0.035f;

        List<Vector3> trajectory = new List<Vector3>();

        TrajectoryManager.CalculateTrajectory(trajectory, releasePosition, targetWorldPoint, type, curveMultiplier, speed * rate * 0.2f);

        testMesh.initSprite(trajectory);
    }

    private void DrinkAction() {
    }

    /// <summary>
    /// Leaves the start screen: clears showStart, hides the tap prompt and returns the camera to
    /// its normal view.
    /// </summary>
    public void EndBeginOfGame() {
        showStart = false;
        tapPlay.SetActiveRecursively(false);
        CameraManager.instance.EndStart();
        CameraManager.instance.Reset();
    }

    /// <summary>
    /// The user chose to send a runner for an extra base. ProcessFinish is queued 5 seconds out,
    /// and the camera follows the ball toward the wall point on the final hit angle. BaseballSim
    /// then decides whether the runner is safe, and runner and fielders are started from that
    /// outcome.
    /// </summary>
    private void GoExtraAction() {
        GameControl.instance.SetTransition(5.0f, Transition.ProcessFinish);

        CameraManager.instance.FollowBallWithCameraRotating(FieldingManager.instance.Ball,
            FieldingManager.instance.GetWallPosAndHeight(BaseballSim.instance.fFinalHitAngleUsed),
            BaseballSim.instance.fCameraRelativeHitAngle, true);
        // The runner attempting the extra base is the one on third if third is occupied, otherwise
        // the one on second. This matches the player named in ShowGoExtraBase for singles and fly
        // outs.
        PlayerData batterData;
        if (AppManager.instance.ActiveGame.ManOnBase(3))
        {
            batterData = AppManager.instance.StorageManager.BatterDataList.getByID(AppManager.instance.ActiveGame.Scoreboard.PlayerOnThird);
        }
        else
        {
            batterData = AppManager.instance.StorageManager.BatterDataList.getByID(AppManager.instance.ActiveGame.Scoreboard.PlayerOnSecond);
        }
        
        BaseballSim.instance.DetermineIfRunnerMakesExtraBaseSafely(batterData.SpeedRating, FieldingManager.instance.Ball);
        // The second argument is true only when the sim's result is SafeGoingForExtraBase.
        FieldingManager.instance.StartBaserunnerGoingForExtraBase(iBasesGainedBefore, BaseballSim.instance.hitResult ==
            BaseballSim.EHitResult.SafeGoingForExtraBase);
        // The fielder in iFieldingPlayerWithBall throws, using a factor of 1.0, toward the base
        // chosen from iBasesGainedBefore.
        FieldingManager.instance.StartFieldersAndHaveFielderThrowBallOnExtraBaseAttempt(iFieldingPlayerWithBall, 1.0f, iBasesGainedBefore);
    }

    /// <summary>
    /// Decides what follows a finished play. Tutorials have shortcut endings. A hit result restarts
    /// play. A steal, pickoff, wild pitch or passed ball keeps the same batter. Anything else ends
    /// the at-bat and moves the lineup on. In every non-tutorial path, the three-out checks choose
    /// EndOfGame or EndOfInning.
    /// </summary>
    public void HandleHitBallPlayEnd() {
        UIPlaying.instance.HideBaseRun();

        // In the batting tutorial the half switches after the third pitch. In the pitching
        // tutorial it ends after the first pitch. Both paths return early, so the play flags at
        // the end of this method are not cleared there.
        if (AppManager.instance.isTutorials) {
            if (Instance.gameStyle == EGameStyle.HitBall) {
                // pitchesNum is incremented in PitcherThrewBall, so 3 means the third pitch has
                // been thrown.
                if (AppManager.instance.ActiveGame.PitchingTeam.pitchesNum == 3) {
                    if (didSwing) {
                        // The logged step value depends only on whether the batter swung on that
                        // pitch.
                        Platform.FlurryLogEvent(Flurry.Tutorial, FlurryType.Step, 41);
                    } else {
                        Platform.FlurryLogEvent(Flurry.Tutorial, FlurryType.Step, 40);
                    }

                    PlayerOutfitManager.instance.TransitionClothes(GlobeData.UniformHomeID, GlobeData.UniformVisitingID, true);
                    AppManager.instance.ActiveGame.Scoreboard.InningHalf = EInningHalf.Bottom;
                    AppManager.instance.ActiveGame.Scoreboard.Strikes = 0;
                    AppManager.instance.ActiveGame.Scoreboard.Balls = 0;
                    AppManager.instance.ActiveGame.Scoreboard.Outs = 0;
                    // -1 marks an empty base, the same sentinel ShowGoExtraBase tests for third.
                    AppManager.instance.ActiveGame.Scoreboard.PlayerOnFirst = -1;
                    AppManager.instance.ActiveGame.Scoreboard.PlayerOnSecond = -1;
                    AppManager.instance.ActiveGame.Scoreboard.PlayerOnThird = -1;
                    AppManager.instance.ActiveGame.PlayStyle = EPlayStyle.InningOfStart;
                    GameControl.instance.SetTransition(Transition.Restart);
                    return;
                }
            } else {
                if (AppManager.instance.ActiveGame.PitchingTeam.pitchesNum == 1) {
                    GameControl.instance.SetTransition(Transition.EndOfTutorials);
                    return;
                }
            }
        }

        // When BaseballSim reports a hit result, play restarts with PlayStyle Nothing. The batting
        // slot and count are left unchanged here.
        if (BaseballSim.instance.IsHitResult())
        {
            GameControl.instance.SetTransition(Transition.Restart);

            AppManager.instance.ActiveGame.PlayStyle = EPlayStyle.Nothing;
        }
        else if (isStealing || isPickOff || flagPassedBall || flagWildPitch)
        {
            // These plays leave the batter at the plate, so only a third out changes the flow. The
            // count is then cleared, and the game either ends or moves to the next inning.
            if (AppManager.instance.ActiveGame.Scoreboard.Outs >= 3)
            {
                AppManager.instance.ActiveGame.Scoreboard.Strikes = 0;
                AppManager.instance.ActiveGame.Scoreboard.Balls = 0;
                if (AppManager.instance.ActiveGame.IsGameNowOver())
                {
                    GameControl.instance.SetTransition(Transition.EndOfGame);
                }
                else
                {
                    // Only this path credits the pitching team's pitcher with an inning for
                    // fatigue before the inning transition.
                    BaseballSim.instance.CreditTeamPitcherWithInningPitchedForFatigueComputation();
                    GameControl.instance.SetTransition(Transition.EndOfInning);
                    AppManager.instance.ActiveGame.PlayStyle = EPlayStyle.InningOfStart;
                }
            }
            else
            {
                AppManager.instance.ActiveGame.PlayStyle = EPlayStyle.Nothing;
                GameControl.instance.SetTransition(Transition.Restart);
            }
        }
        else
        {
            // The top half means the visitors are batting. Their slot advances and wraps from 8 to
            // 0, so a nine-man order cycles as 8 → 9 → 0.
            if (AppManager.instance.ActiveGame.Scoreboard.InningHalf == EInningHalf.Top)
            {
                AppManager.instance.ActiveGame.VisitingTeam.NextBatterSlot++;
                if (AppManager.instance.ActiveGame.VisitingTeam.NextBatterSlot >= 9)
                {
                    AppManager.instance.ActiveGame.VisitingTeam.NextBatterSlot = 0;
                }
            }
            else
            {
                AppManager.instance.ActiveGame.HomeTeam.NextBatterSlot++;
                if (AppManager.instance.ActiveGame.HomeTeam.NextBatterSlot >= 9)
                {
                    AppManager.instance.ActiveGame.HomeTeam.NextBatterSlot = 0;
                }
            }

            AppManager.instance.ActiveGame.Scoreboard.Strikes = 0;
            AppManager.instance.ActiveGame.Scoreboard.Balls = 0;


            // Marks that a new batter is due. When three outs end the inning and the game
            // continues, this is overwritten with InningOfStart.
            AppManager.instance.ActiveGame.PlayStyle = EPlayStyle.ChangeBatter;

            if (AppManager.instance.ActiveGame.Scoreboard.Outs >= 3)
            {
                if (AppManager.instance.ActiveGame.IsGameNowOver())
                {
                    GameControl.instance.SetTransition(Transition.EndOfGame);
                }
                else
                {
                    GameControl.instance.SetTransition(Transition.EndOfInning);
                    AppManager.instance.ActiveGame.PlayStyle = EPlayStyle.InningOfStart;
                }
            }
            else
            {
                GameControl.instance.SetTransition(Transition.Restart);
            }
        }

        // Resets the per-play flags so the next pitch starts without a stale steal, pickoff, bunt
        // or hit-by-pitch plan.
        isStealing = false;

        isPickOff = false;
        isBunting = false;
        isHitByPitch = false;

    }

    /// <summary>
    /// Handles the user's swing. It does nothing if the batter backed away or was hit by the pitch.
    /// A geometric collision test fills the hit fields by ref, and DetrmineContactType can still
    /// reject the contact. Only accepted contact calls DetermineHitResult.
    /// </summary>
    public void Hit() {

        if (!didBackAway
            && !didHitByPitch) {
            didSwing = true;

            if (isBunting) {
                FieldingManager.instance.Batter.StartBunt();
            } else {
                FieldingManager.instance.Batter.StartSwing();
            }

            // CalculateBatBallCollision writes the contact time, angle, position and direction
            // into the fields used later by StartHitBall.
            didHit = BaseballSim.instance.CalculateBatBallCollision(FieldingManager.instance.Ball,
            FieldingManager.instance.Batter.Bat,
            ref hitBallTime,
            ref hitAngle,
            ref hitPosition,
            ref hitDirection);


            if (didHit) {
                // Contact position is converted into horizontal and vertical coordinates within
                // the target box for the contact-type check.
                hitPosX = BaseballSim.instance.targetBox.GetHorizontalPos(hitPosition);
                hitPosY = BaseballSim.instance.targetBox.GetVerticalPos(hitPosition);

                didHit = BaseballSim.instance.DetrmineContactType(hitPosX, hitPosY, hitAngle,
                FieldingManager.instance.Pitcher.Data,
                FieldingManager.instance.Batter.Data);

                if (didHit) {
                    // The hit particle effect is turned on only above MID quality.
                    if (QualityManager.CurrentQuality > QualityManager.EQuality.MID) {
                        FieldingManager.instance.hitEffect.SetActiveRecursively(true);
                    }

                    int iteamInningsPlayed = AppManager.instance.StoreManager.myTeamData.InningsPlayed;

                    BaseballSim.instance.DetermineHitResult(FieldingManager.instance.Pitcher.Data,
                FieldingManager.instance.Batter.Data,
                hitAngle, iteamInningsPlayed);

                    // Time left until the ball reaches the contact point. For example, contact at
                    // 0.42 s with the ball now at 0.30 s gives 0.12 s for Update to count down.
                    fDidHitTime = hitBallTime - FieldingManager.instance.Ball.CurrentTime();
                } else {
                    isEarly = false;
                }
            } else {
                float x = FieldingManager.instance.Ball.CurrentPosition().x;
                float z = FieldingManager.instance.Ball.CurrentPosition().z;
                // A miss counts as early only when both x and z of the ball are at least 1.
                // Otherwise it counts as not early.
                if (x < 1f || z < 1f) {
                    isEarly = false;
                } else {
                    isEarly = true;
                }
            }

            // In tutorials, the second pitch logs one of three steps for hit, early miss or late
            // miss. This happens only while the stored firstPlay flag is false.
            if (AppManager.instance.isTutorials)
            {
                if (!AppManager.instance.StoreManager.myTeamData.tutorialsData.firstPlay)
                {
                    if (AppManager.instance.ActiveGame.PitchingTeam.pitchesNum == 2)
                    {
                        if (didHit) {
                            Platform.FlurryLogEvent(Flurry.Tutorial, FlurryType.Step, 30);
                        } else if (isEarly) {
                            Platform.FlurryLogEvent(Flurry.Tutorial, FlurryType.Step, 31);
                        } else {
                            Platform.FlurryLogEvent(Flurry.Tutorial, FlurryType.Step, 32);
                        }
                    }
                }
            }

            // The swing sound follows whatever BaseballSim currently reports as a good hit result.
            if (BaseballSim.instance.IsGoodHitResult()) {
                AudioManager.instance.PlaySound(SoundIds.BatterSwingStrong);
            } else {
                AudioManager.instance.PlaySound(SoundIds.BatterSwingWeak);
            }
        }
    }

    private void HitAction() {
        GameControl.instance.SetTransition(Transition.ThrowBall);
    }

    /// <summary>
    /// Simulated batter, used when the user pitches. BaseballSim decides whether to swing and
    /// whether to bunt. Contact is only possible on a pitch the pitcher reports as a strike.
    /// Contact is then forced to GoodContact at the ball's position 0.1 s ahead, with a random
    /// angle between -2 and 92 degrees.
    /// </summary>
    public void HitInThrow() {
        if (!didBackAway
            && !didHitByPitch
            && BaseballSim.instance.ShouldSwingInThrow(
            FieldingManager.instance.Pitcher.Data,
            FieldingManager.instance.Batter.Data)) {
            didSwing = true;
            isBunting = BaseballSim.instance.ShouldBuntingInThorw(FieldingManager.instance.Pitcher.Data, FieldingManager.instance.Batter.Data);
            if (isBunting) {
                FieldingManager.instance.Batter.StartBunt();
            } else {
                FieldingManager.instance.Batter.StartSwing();
            }

            if (FieldingManager.instance.Pitcher.IsStrike()) {

                didHit = BaseballSim.instance.ShouldDidHitInThrow(FieldingManager.instance.Pitcher.Data, FieldingManager.instance.Batter.Data);

                if (didHit) {
                    fDidHitTime = 0.1f;
                    hitPosition = FieldingManager.instance.Ball.GetPosAfterTime(fDidHitTime);
                    hitAngle = UnityEngine.Random.Range(-2f, 92f);
                    BaseballSim.instance.contactType = BaseballSim.EContactType.GoodContact;
                    // 200 is passed in place of the team's innings-played count that Hit uses.
                    BaseballSim.instance.DetermineHitResult(FieldingManager.instance.Pitcher.Data,
                    FieldingManager.instance.Batter.Data,
                    hitAngle, 200);
                }
            }
        }

    }

    /// <summary>
    /// Pause-menu home button. Scene index 0 is stored in GlobeData and the "loading" scene is
    /// loaded.
    /// </summary>
    private void HomeAction() {
        GlobeData.nextScene = 0;
        Application.LoadLevel("loading");
    }

    /// <summary>
    /// Clears every entry of pitchFlag (19 by default).
    /// </summary>
    public void InitPitch() {
        for (int i = 0; i < pitchFlag.Length; i++) {
            pitchFlag[i] = false;
        }
    }

    /// <summary>
    /// True only when no hit-by-pitch is planned, the batter has not swung or already backed away,
    /// the ball is not yet at or past 6 on both x and z, and the pitch targets a vertical point
    /// above 3.
    /// </summary>
    public bool IsBackAway() {
        if (isHitByPitch) {
            return false;
        }

        if (didSwing) {
            return false;
        }

        if (didBackAway) {
            return false;
        }

        if (FieldingManager.instance.Ball.transform.position.x >= 6.0f && FieldingManager.instance.Ball.transform.position.z >= 6.0f) {
            return false;
        }

        if (FieldingManager.instance.Pitcher.fVerticalTarget <= 3.0f) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// True only while a planned hit-by-pitch has not been applied yet and the ball is below 3 on x
    /// or z.
    /// </summary>
    public bool IsHitByPitch() {
        if (!isHitByPitch) {
            return false;
        }

        if (didHitByPitch) {
            return false;
        }

        if (FieldingManager.instance.Ball.transform.position.x >= 3.0f && FieldingManager.instance.Ball.transform.position.z >= 3.0f) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Closes the end-of-game dialog. It logs analytics for the match type, sets GlobeData.nextMenu
    /// (1 quick, 2 league, 3 cup), and loads scene 0 through the loading scene. For other match
    /// types, nextMenu is not changed.
    /// </summary>
    private void MenuAction() {
        GlobeData.nextScene = 0;

        {
            EMatchType matchType = AppManager.instance.ActiveGame.Matchup;
            if (matchType == EMatchType.QuickGame) {

                // The first-finish flag is set once, so this event is logged only the first time.
                if (!AppManager.instance.StoreManager.settingData.FirstQuickGameFinish)
                {
                    AppManager.instance.StoreManager.settingData.FirstQuickGameFinish = true;

                    Platform.FlurryLogEvent(Flurry.First, FlurryType.FirstQuickGameFinish, 0);
                }

                GlobeData.nextMenu = 1;
            }
            
            if (matchType == EMatchType.LeagueGame) {
                int inngingNum = 0;

                // Maps the innings setting to a count for the log. Any value other than one, three
                // or six is logged as 9.
                if (AppManager.instance.ActiveGame.MatchInnings == EMatchInnings.one)
                {
                    inngingNum = 1;
                }
                else if (AppManager.instance.ActiveGame.MatchInnings == EMatchInnings.three)
                {
                    inngingNum = 3;
                }
                else if (AppManager.instance.ActiveGame.MatchInnings == EMatchInnings.six)
                {
                    inngingNum = 6;
                }
                else
                {
                    inngingNum = 9;
                }
                Platform.FlurryLogEvent(Flurry.Season, FlurryType.SeasonGameFinish, inngingNum);

                int indexNum = 0;

                var seasonData = AppManager.instance.StoreManager.myTeamData.seasonData;
                if (seasonData != null)
                {
                    // Packs both counters into one number. For example, finalNum 2 and gameNum 5
                    // give 205, which is logged under the short or long season event by season
                    // type.
                    indexNum = seasonData.finalNum * 100 + seasonData.gameNum;
                    if (seasonData.type == SeasonType.SHORT)
                    {
                        Platform.FlurryLogEvent(Flurry.Season, FlurryType.SeasonSmallIndexFinish, indexNum);
                    }
                    else
                    {
                        Platform.FlurryLogEvent(Flurry.Season, FlurryType.SeasonBigIndexFinish, indexNum);
                    }

                    if (!AppManager.instance.StoreManager.settingData.FirstSeasonGameFinish)
                    {
                        AppManager.instance.StoreManager.settingData.FirstSeasonGameFinish = true;
                        Platform.FlurryLogEvent(Flurry.First, FlurryType.FirstSeasonGameFinish, 0);
                    }
                }


                GlobeData.nextMenu = 2;

            }

            if (matchType == EMatchType.CupGame) {

                if (!AppManager.instance.StoreManager.settingData.FirstCupGameFinish)
                {
                    AppManager.instance.StoreManager.settingData.FirstCupGameFinish = true;
                    Platform.FlurryLogEvent(Flurry.First, FlurryType.FirstCupGameFinish, 0);
                }

                int cupDif = AppManager.instance.StoreManager.myTeamData.cupDiffNum;
                int cupRound = AppManager.instance.StoreManager.myTeamData.cupData.roundNum;
                bool isWin = AppManager.instance.ActiveGame.IsPlayerWin();
                // For example, difficulty 2 and round 3 give 23. A win then logs 230 and a loss
                // logs 231, so the last digit is 0 for a win and 1 for a loss.
                int value = cupDif * 10 + cupRound;
                if (isWin) {
                    value *= 10;
                } else {
                    value = value * 10 + 1;
                }

                Platform.FlurryLogEvent(Flurry.Cup, FlurryType.Finished, value);

                GlobeData.nextMenu = 3;


            }

        }

        Application.LoadLevel("loading");
    }

    /// <summary>
    /// Callback from the pitcher's throw, passed in startThrowPitch. It counts the pitch, drains
    /// vitality by the table entry for this pitch type's difficulty, and builds the trajectory with
    /// a fatigue-adjusted arm rating. Only then does it launch the ball, because LaunchBall reads
    /// the targetTrajectory and targetTime that ThrowPitch fills.
    /// </summary>
    public void PitcherThrewBall() {

        FieldingManager.instance.Ball.SetTrailRender(true);
        TeamData teamData = AppManager.instance.ActiveGame.PitchingTeam;
        teamData.pitchesNum++;

        int pitchIndex = (int)FieldingManager.instance.Pitcher.currentPitch;


        int diffIndex = AppManager.instance.StorageManager.PitchTypeDataList.GetDiffNum((int)FieldingManager.instance.Pitcher.currentPitch);
        teamData.CurrentPitcherVitality -= GlobeData.PitchVitality[diffIndex];

        int iArmRating = FieldingManager.instance.Pitcher.Data.ArmRating;
        iArmRating = BaseballSim.instance.GetModifiedArmRatingDueToCurrentPitcherFatigue(iArmRating);

        ThrowPitch(FieldingManager.instance.Pitcher.fHorizontalTarget, FieldingManager.instance.Pitcher.fVerticalTarget,
            FieldingManager.instance.Pitcher.currentPitch, FieldingManager.instance.Pitcher.Handedness,
            iArmRating);

        FieldingManager.instance.LaunchBall(targetTrajectory, targetTime);
        FieldingManager.instance.Pitcher.ReleaseBall();

        // On a steal, the fielders start moving as the ball is released.
        if (isStealing) {
            FieldingManager.instance.StartFieldersAtBeginningOfSteal();
        }

        if (TrajectoryManager.pitchData[pitchIndex].pitchStyle == EPitchStyle.FastMovement) {
            AudioManager.instance.PlaySound(SoundIds.PitcherStrong);
        } else {
            AudioManager.instance.PlaySound(SoundIds.PitcherWeak);
        }
    }

    private void PitcherThrowBall() {
        GameControl.instance.SetTransition(Transition.ThrowBall);
    }

    private void PlayAction() {
        GameControl.instance.SetTransition(Transition.Restart);
    }


    private void ResumeAction() {
    }

    private void SettingAction() {
    }


    /// <summary>
    /// Offers a bunt only outside tutorials and when BaseballSim gives the user that choice.
    /// </summary>
    private bool ShouldBunt() {
        if (AppManager.instance.isTutorials) {
            return false;
        }

        if (!BaseballSim.instance.ShouldUserGetChoiceForBunt()) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Offered only outside tutorials, when the pitcher's control, stuff and arm total is at least
    /// 90 above the batter's power, hitting and speed total, and a first substitute exists (ID 0 is
    /// treated as none). For example, 225 against 135 qualifies.
    /// </summary>
    private bool ShouldChangeBatter() {
        if (AppManager.instance.isTutorials) {
            return false;
        }

        PlayerData pitcher = FieldingManager.instance.Pitcher.Data;
        PlayerData batter = FieldingManager.instance.Batter.Data;
        int pitchRating = pitcher.ControlRating + pitcher.StuffRating + pitcher.ArmRating;
        int batterRating = batter.PowerRating + batter.HittingRating + batter.SpeedRating;

        bool offer = pitchRating - batterRating >= 90;

        offer = offer && BaseballSim.instance.GetIDForChangeBatter(true) != 0;
        return offer;
    }

    /// <summary>
    /// Compares remaining vitality with the pitcher's full vitality. Through inning 5 the offer
    /// needs under 20% left, after that under 40%, and a first replacement must exist. For example,
    /// 30 of 100 (0.3) is offered in inning 6 but not in inning 4.
    /// </summary>
    private bool ShouldChangePitcher() {
        if (AppManager.instance.isTutorials) {
            return false;
        }
        bool offer = false;
        // Multiplying by 1.0f makes the division floating-point, so the ratio falls between the
        // thresholds instead of being truncated.
        float vitalityLeft = AppManager.instance.ActiveGame.PitchingTeam.CurrentPitcherVitality * 1.0f / AppManager.instance.GetVitality(AppManager.instance.ActiveGame.PitchingTeam.Pitcher);

        if (AppManager.instance.ActiveGame.Scoreboard.Inning <= 5) {
            if (vitalityLeft < 0.2f) {
                offer = true;
            }
        } else {
            if (vitalityLeft < 0.4f) {
                offer = true;
            }
        }

        if (offer && BaseballSim.instance.GetIDForChangePitcher(true) == 0) {
            offer = false;
        }

        return offer;
    }

    /// <summary>
    /// Uses exactly the same condition as the pitcher-change offer.
    /// </summary>
    private bool ShouldDrink() {
        return ShouldChangePitcher();
    }

    /// <summary>
    /// A pickoff is offered only outside tutorials, with a runner on first and second base empty.
    /// </summary>
    private bool ShouldPickOff() {
        if (AppManager.instance.isTutorials) {
            return false;
        }
        return AppManager.instance.ActiveGame.ManOnBase(1)
            && !AppManager.instance.ActiveGame.ManOnBase(2);
    }

    /// <summary>
    /// The batter dialog is needed only when a bunt or a steal can be offered.
    /// </summary>
    public bool ShouldShowBatterInfo() {
        if (!ShouldBunt() && !ShouldSteal()) {
            return false;
        }
        return true;
    }


    public bool ShouldShowPitcherInfo() {
        return ShouldPickOff();
    }

    private bool ShouldSteal() {
        if (AppManager.instance.isTutorials) {
            return false;
        }
        return BaseballSim.instance.ShouldUserGetChoiceForSteal();
    }

    /// <summary>
    /// Speed ratings stay 0 for empty bases. The batter's own speed is passed last.
    /// </summary>
    public void ShowBaseRun() {
        bool man1 = AppManager.instance.ActiveGame.ManOnBase(1);
        bool man2 = AppManager.instance.ActiveGame.ManOnBase(2);
        bool man3 = AppManager.instance.ActiveGame.ManOnBase(3);
        int speedRating1 = 0;
        int speedRating2 = 0;
        int speedRating3 = 0;
        if (man1) {
            speedRating1 = AppManager.instance.StorageManager.BatterDataList.getByID(AppManager.instance.ActiveGame.Scoreboard.PlayerOnFirst).SpeedRating;
        }
        if (man2) {
            speedRating2 = AppManager.instance.StorageManager.BatterDataList.getByID(AppManager.instance.ActiveGame.Scoreboard.PlayerOnSecond).SpeedRating;
        }
        if (man3) {
            speedRating3 = AppManager.instance.StorageManager.BatterDataList.getByID(AppManager.instance.ActiveGame.Scoreboard.PlayerOnThird).SpeedRating;
        }

        int speedRating = FieldingManager.instance.Batter.Data.SpeedRating;

        UIPlaying.instance.ShowBaseRun(man1, man2, man3, speedRating1, speedRating2, speedRating3, speedRating);
    }


    /// <summary>
    /// If the pitching team's pitcher qualifies for a change, the first candidate is put in
    /// automatically and the field is reset before the dialog shows the current matchup.
    /// </summary>
    public void ShowBatterInfo() {
        if (UIPlaying.instance.dialogGame.tutorialsWarmUp.active) {
            UIPlaying.instance.dialogGame.tutorialsWarmUp.SetActiveRecursively(false);
        }

        if (ShouldChangePitcher()) {
            BaseballSim.instance.ManualPutInNewPitcher(true);
            FieldingManager.instance.Reset(gameStyle);
        }

        UIPlaying.instance.ShowBatterInfo(FieldingManager.instance.Pitcher.Data,
            FieldingManager.instance.Batter.Data,
            AppManager.instance.ActiveGame.PitchingTeam,
            ShouldBunt(), new Action(BuntAction),
            ShouldSteal(), new Action(StealAction),
            ShouldChangeBatter(), new Action(ChangeBatterAction),
            new Action(HitAction));


    }

    public void ShowBeginOfGame() {
        showStart = true;

        tapPlay.SetActiveRecursively(true);

        CameraManager.instance.ShowStart();
    }

    /// <summary>
    /// Outside HitBall style the dialog offers two pitcher candidates, otherwise two pinch hitters.
    /// In both cases ChangeBack is the cancel action.
    /// </summary>
    public void ShowChange() {

        if (gameStyle != EGameStyle.HitBall) {
            int id = BaseballSim.instance.GetIDForChangePitcher(true);
            PlayerData choice1 = AppManager.instance.StorageManager.PitcherDataList.getByID(id);
            id = BaseballSim.instance.GetIDForChangePitcher(false);
            PlayerData choice2 = AppManager.instance.StorageManager.PitcherDataList.getByID(id);
             
            UIPlaying.instance.ShowChange(true, FieldingManager.instance.Pitcher.Data, choice1, choice2,
                new Action(ChangePitcherSelectionChoice1), new Action(ChangePitcherSelectionChoice2),
                new Action(ChangeBack));
        } else {
            int id = BaseballSim.instance.GetIDForChangeBatter(true);
            PlayerData choice1 = AppManager.instance.StorageManager.BatterDataList.getByID(id);
            id = BaseballSim.instance.GetIDForChangeBatter(false);
            PlayerData choice2 = AppManager.instance.StorageManager.BatterDataList.getByID(id);

            UIPlaying.instance.ShowChange(false, FieldingManager.instance.Batter.Data, choice1, choice2,
                new Action(ChangeBatterSelectionChoice1), new Action(ChangeBatterSelectionChoice2),
                new Action(ChangeBack));
        }

    }

    /// <summary>
    /// Stores the matchup result, marks the game as played and lost or won, and updates
    /// achievements with a flag that is true when the user is the home team. The final dialog then
    /// closes through MenuAction.
    /// </summary>
    public void ShowEndOfGame() {
        string title;
        bool isWin = AppManager.instance.ActiveGame.IsPlayerWin();
        if (isWin) {
            title = "You Win!";
        } else {
            title = "You Lost!";
        }

        string VisitingTeamName = AppManager.instance.ActiveGame.VisitingTeam.RosterData.Name;
        string HomeTeamName = AppManager.instance.ActiveGame.HomeTeam.RosterData.Name;

        string VisitingTeamScore = AppManager.instance.ActiveGame.Scoreboard.VisitingTeamScore.ToString();
        string HomeTeamScore = AppManager.instance.ActiveGame.Scoreboard.HomeTeamScore.ToString();

        string HomeTeamHits = AppManager.instance.ActiveGame.HomeTeam.hitNum.ToString();
        string HomeTeamErrors = AppManager.instance.ActiveGame.HomeTeam.errorNum.ToString();

        string VisitingTeamHits = AppManager.instance.ActiveGame.VisitingTeam.hitNum.ToString();
        string VisitingTeamErrors = AppManager.instance.ActiveGame.VisitingTeam.errorNum.ToString();

        AppManager.instance.StoreMatchupGameResult(AppManager.instance.ActiveGame.Matchup,
            isWin, false, -1, -1, -1);

        AppManager.instance.isGame = true;
        AppManager.instance.isLose = !isWin;


        Achievements.UpdateUserAchievementDataAtEndOfGame(AppManager.instance.ActiveGame,
            !AppManager.instance.ActiveGame.IsCurrentUserVisitingTeam());


        UIPlaying.instance.ShowEndOfGame(title,
            HomeTeamName, HomeTeamScore, HomeTeamHits, HomeTeamErrors,
            VisitingTeamName, VisitingTeamScore, VisitingTeamHits, VisitingTeamErrors,
            new Action(MenuAction));
    }

    /// <summary>
    /// The inning title is built from the current inning and half. ShouldAuto is false, so the
    /// dialog's auto mode is off.
    /// </summary>
    public void ShowEndOfInning() {
        string title = PlayerUtils.GetInning(AppManager.instance.ActiveGame.Scoreboard.Inning, AppManager.instance.ActiveGame.Scoreboard.InningHalf);
        string VisitingTeamName = AppManager.instance.ActiveGame.VisitingTeam.RosterData.Name;
        string HomeTeamName = AppManager.instance.ActiveGame.HomeTeam.RosterData.Name;

        string VisitingTeamScore = AppManager.instance.ActiveGame.Scoreboard.VisitingTeamScore.ToString();
        string HomeTeamScore = AppManager.instance.ActiveGame.Scoreboard.HomeTeamScore.ToString();

        bool autoMode = ShouldAuto();

        int visitingArtId = AppManager.instance.ActiveGame.VisitingTeam.RosterData.ArtId;
        int homeArtId = AppManager.instance.ActiveGame.HomeTeam.RosterData.ArtId;

        UIPlaying.instance.ShowEndOfInning(title,
            VisitingTeamName, HomeTeamName,
            VisitingTeamScore, HomeTeamScore,
            visitingArtId, homeArtId,
            autoMode, new Action(AutoAction), new Action(PlayAction));
    }

    /// <summary>
    /// Offers the extra-base choice. A double names the runner on third, a single or fly out names
    /// the runner on third if third is occupied, otherwise the runner on second. nextBase and the
    /// runner's speed are shown, and iBasesGainedBefore is stored for GoExtraAction.
    /// </summary>
    public void ShowGoExtraBase() {
        String title;
        String playerName;
        int nextBase= 0;

        int nextSpeed = 0;

        if (BaseballSim.instance.hitResult == BaseballSim.EHitResult.Double)
        {
            iBasesGainedBefore = 2;
            nextBase = 3;
            playerName = AppManager.instance.StorageManager.BatterDataList.getByID(AppManager.instance.ActiveGame.Scoreboard.PlayerOnThird).PlayerName;
            nextSpeed = AppManager.instance.StorageManager.BatterDataList.getByID(AppManager.instance.ActiveGame.Scoreboard.PlayerOnThird).SpeedRating;
            title = "Double!";
        }
        else if (BaseballSim.instance.hitResult == BaseballSim.EHitResult.Single)
        {
            if (AppManager.instance.ActiveGame.Scoreboard.PlayerOnThird != -1)
            {
                nextBase = 3;
                playerName = AppManager.instance.StorageManager.BatterDataList.getByID(AppManager.instance.ActiveGame.Scoreboard.PlayerOnThird).PlayerName;
                nextSpeed = AppManager.instance.StorageManager.BatterDataList.getByID(AppManager.instance.ActiveGame.Scoreboard.PlayerOnThird).SpeedRating;

            }
            else
            {
                nextBase = 2;
                playerName = AppManager.instance.StorageManager.BatterDataList.getByID(AppManager.instance.ActiveGame.Scoreboard.PlayerOnSecond).PlayerName;
                nextSpeed = AppManager.instance.StorageManager.BatterDataList.getByID(AppManager.instance.ActiveGame.Scoreboard.PlayerOnSecond).SpeedRating;
            }
            title = "Single!";
            iBasesGainedBefore = 1;
        }
        else
        {
            if (AppManager.instance.ActiveGame.Scoreboard.PlayerOnThird != -1)
            {
                nextBase = 3;
                playerName = AppManager.instance.StorageManager.BatterDataList.getByID(AppManager.instance.ActiveGame.Scoreboard.PlayerOnThird).PlayerName;
                nextSpeed = AppManager.instance.StorageManager.BatterDataList.getByID(AppManager.instance.ActiveGame.Scoreboard.PlayerOnThird).SpeedRating; 
            }
            else
            {
                nextBase = 2;
                playerName = AppManager.instance.StorageManager.BatterDataList.getByID(AppManager.instance.ActiveGame.Scoreboard.PlayerOnSecond).PlayerName;
                nextSpeed = AppManager.instance.StorageManager.BatterDataList.getByID(AppManager.instance.ActiveGame.Scoreboard.PlayerOnSecond).SpeedRating;
            }
            title = "Fly out!";
            iBasesGainedBefore = 0;
        }

        UIPlaying.instance.ShowGoExtraBase(new Action(GoExtraAction), new Action(StayBaseAction), title,
            nextBase, playerName, nextSpeed);
    }

    public void ShowPause() {
        UIPlaying.instance.ShowPause(new Action(SettingAction), new Action(HomeAction), new Action(ResumeAction));
    }

    public void ShowPitcherInfo() {

        if (UIPlaying.instance.dialogGame.tutorialsStrikeOpponent.active) {
            UIPlaying.instance.dialogGame.tutorialsStrikeOpponent.SetActiveRecursively(false);
        }

        UIPlaying.instance.ShowPitcherInfo(FieldingManager.instance.Pitcher.Data,
            FieldingManager.instance.Batter.Data,
            AppManager.instance.ActiveGame.PitchingTeam,
            ShouldPickOff(), new Action(StartPickOff),
            ShouldChangePitcher(), new Action(ChangePictcherAction),
            ShouldDrink(), new Action(DrinkAction),
            new Action(PitcherThrowBall));
    }


    /// <summary>
    /// If no game exists when the scene starts, it creates a three-inning quick game of the stored
    /// team against roster 1.
    /// </summary>
    void Start() {
        if (AppManager.instance.ActiveGame == null) {
            var team = AppManager.instance.StoreManager.myTeamData.rosterData;

            RosterData opponent = AppManager.instance.StorageManager.GetRosterData(1);
            AppManager.instance.ActiveGame = AppManager.instance.GameManger.CreateGame(EMatchType.QuickGame, EMatchInnings.three, team, opponent);
        }

        gameTime = 0;
    }

    /// <summary>
    /// Launches the hit ball from the contact values left by Hit, HitInThrow or TestHit.
    /// BaseballSim writes the new spin into the rotation fields. Fielders and baserunners then
    /// start, and sounds follow bunt, result category and game style.
    /// </summary>
    public void StartHitBall() {
        BaseballSim.instance.DetermineHitBallPhysicsFromHitResultThenLaunchBall(hitPosition, hitDirection, hitAngle, out targetRotationAxis, out targetRotationSpeed);

        CameraManager.instance.StartHitBall();

        FieldingManager.instance.StartFieldersAfterBallHit();
        FieldingManager.instance.StartBaserunnersAfterBallHit();


        if (isBunting) {
            AudioManager.instance.PlaySound(SoundIds.BattingBunt);
        } else {
            switch (BaseballSim.instance.hitResult) {
                case BaseballSim.EHitResult.FlyOut:
                case BaseballSim.EHitResult.ErrorOneBaseOnFlyBall:
                case BaseballSim.EHitResult.ErrorOneBaseOnGrounderField:
                    AudioManager.instance.PlaySound(SoundIds.BattingBigHit);
                    break;
                case BaseballSim.EHitResult.GroundOutPossibleDP:
                case BaseballSim.EHitResult.GroundOutPossibleFieldersChoice:
                case BaseballSim.EHitResult.GroundOutRunnersAdvance:
                    AudioManager.instance.PlaySound(SoundIds.BattingTip);
                    break;
                default:
                    AudioManager.instance.PlaySound(SoundIds.Batting);
                    break;
            }
        }

        if (Instance.gameStyle == EGameStyle.HitBall) {
            AudioManager.instance.PlaySound(SoundIds.CrowdBatting2);
        } else {
            AudioManager.instance.PlaySound(SoundIds.CrowdBooShort);
        }
    }


    /// <summary>
    /// Forces a hit-by-pitch result and launches the ball from its current position along (1, 0, 1)
    /// at 45 degrees. The spin outputs go to locals and are discarded. Runners then advance as on a
    /// walk with a 1.4 argument.
    /// </summary>
    public void StartHitByPitch() {
        BaseballSim.instance.ForceHitResultToHitByPitch();

        Vector3 targetRotationAxis = Vector3.zero;
        float targetRotationSpeed = 0;
        BaseballSim.instance.DetermineHitBallPhysicsFromHitResultThenLaunchBall(FieldingManager.instance.Ball.CurrentPosition(), new Vector3(1, 0, 1), 45.0f, out targetRotationAxis, out targetRotationSpeed);

        FieldingManager.instance.StartBaserunnersAfterWalk(true, 1.4f);
    }

    /// <summary>
    /// Each pickoff attempt costs the pitcher one vitality point. BaseballSim decides the outcome,
    /// and the fielders animate it with a flag that is true only for SafeOnPickoff.
    /// </summary>
    public void StartPickOff() {
        isPickOff = true;

        TeamData teamData = AppManager.instance.ActiveGame.PitchingTeam;
        teamData.CurrentPitcherVitality--;

        GameControl.instance.SetTransition(Transition.BallInAir);

        CameraManager.instance.SetHit();
        BaseballSim.instance.DetermineIfRunnerPickOffSafely();
        FieldingManager.instance.StartPickOff(BaseballSim.instance.hitResult == BaseballSim.EHitResult.SafeOnPickoff);
    }

    /// <summary>
    /// While a pickoff is in progress, another pickoff runs instead of the pitch. Otherwise the
    /// pitch starts and the hit target box is shown.
    /// </summary>
    public void StartPrePitchInHit() {
        if (isPickOff) {
            StartPickOff();
        } else {
            StartThrowPitch();
            UIPlaying.instance.dialogGame.spriteBoxInHit.SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// Marks that a pitch choice is pending and opens the pitch selection UI.
    /// StartThrowPitchInThrow clears the mark.
    /// </summary>
    public void StartPrePitchInThrow() {
        Instance.isStartInThrow = true;

        UIPlaying.instance.ShowChoicePitch();
    }

    /// <summary>
    /// Waits one frame before the pitcher starts the throw animation. The pitcher calls
    /// PitcherThrewBall on release.
    /// </summary>
    private IEnumerator startThrowPitch() {
        yield return null;
        FieldingManager.instance.Pitcher.StartThrowPitch(new Action(PitcherThrewBall));
    }

    public void StartThrowPitch() {
        StartCoroutine(startThrowPitch());
    }

    /// <summary>
    /// The pitch type and target come from the user's throw offset stored in BaseballSim, and then
    /// the same delayed throw runs.
    /// </summary>
    public void StartThrowPitchInThrow() {
        isStartInThrow = false;

        FieldingManager.instance.Pitcher.determinePitchTypeAndTargetInThrow(BaseballSim.instance.fThrowOffset);

        StartCoroutine(startThrowPitch());
    }


    /// <summary>
    /// The user kept the runner on base. The play is closed after 1 second.
    /// </summary>
    private void StayBaseAction() {
        GameControl.instance.SetTransition(1.0f, new Action(HandleHitBallPlayEnd));
    }

    /// <summary>
    /// Steal menu choice. The flag makes BeforeThrowBall resolve the steal and skip the special
    /// pitch events.
    /// </summary>
    private void StealAction() {
        isStealing = true;
        GameControl.instance.SetTransition(Transition.ThrowBall);
    }


    /// <summary>
    /// Runs a normal swing and then overrides it with the testHit settings. A miss becomes contact
    /// at a fixed point 0.5 s away, and the angle and hit result are always replaced.
    /// </summary>
    public void TestHit() {
        isBunting = AppManager.instance.testHit.isBunt;
        Hit();
        if (!didHit) {
            didHit = true;
            fDidHitTime = 0.5f;

            hitPosition = new Vector3(0.6f, 1.2f, 0.6f);
        }
        hitAngle = AppManager.instance.testHit.hitAngle;
        BaseballSim.instance.hitResult = AppManager.instance.testHit.hitResult;
    }


    /// <summary>
    /// Launch data filled by ThrowPitch. PitcherThrewBall passes the trajectory and time to
    /// LaunchBall. The rotation pair is later overwritten by StartHitBall.
    /// </summary>
    private Vector3 targetWorldPoint;
    public float fSpeedCurrentPitch;
    private EPitchType targetPitchType;
    private Vector3 targetRotationAxis;
    private float targetRotationSpeed;
    private float targetTime;
    private List<Vector3> targetTrajectory;

    /// <summary>
    /// Builds the pitch path used for the real launch. The arm step, mph-to-ft/s factor and rate
    /// match DrawPitch, but the final scale is 0.25 and CalculateTrajectory also returns the flight
    /// time. Example: arm rating 70 gives step 7 and rate 0.86, and 90 mph gives 132 × 0.86 × 0.25
    /// ≈ 28.38.
    /// </summary>
    public void ThrowPitch(float targetX, float targetY, EPitchType type, EHandedness hand, int iArmRating) {
        iArmRating /= 10;
        Vector3 releasePosition = FieldingManager.instance.Pitcher.GetReleasePosition();
        float curveMultiplier = FieldingManager.instance.Pitcher.GetCurveMultiplier();

        targetPitchType = type;
        targetWorldPoint = BaseballSim.instance.targetBox.CalculateTargetWorldPoint(targetX, targetY);

        fSpeedCurrentPitch = BaseballSim.instance.CalculatePitchSpeedForPitchTypeAndArmRating(targetPitchType, iArmRating);

        // Tutorial pitches always use 90 mph, whatever the pitch type and arm.
        if (AppManager.instance.isTutorials) {
            fSpeedCurrentPitch = 90f;
        }
        float speed = 1.466667f * fSpeedCurrentPitch;

        float rate = 0.79f + (iArmRating - 5) * 0.035f;

        targetTrajectory = new List<Vector3>();

        TrajectoryManager.CalculateTrajectory(targetTrajectory, ref targetTime, releasePosition, targetWorldPoint, targetPitchType, curveMultiplier, speed * rate * 0.25f);

        // Spin is computed from the unscaled feet-per-second speed and the pitcher's handedness.
        TrajectoryManager.GetSpinAngularVelocityForPitch(targetPitchType, speed, hand, out targetRotationAxis, out targetRotationSpeed);
        if (testMesh != null) {
            testMesh.initSprite(targetTrajectory);
        }
    }

    /// <summary>
    /// Tutorial step: hides the bat-ball hint and shows the strike-zone hint.
    /// </summary>
    public void TutorialsBall() {
        UIPlaying.instance.dialogGame.tutorialsBatBall.SetActiveRecursively(false);

        UIPlaying.instance.dialogGame.tutorialsStrikeZone.SetActiveRecursively(true);
    }

    /// <summary>
    /// Ends the tutorial. It restores normal time. On level 1 it marks level task index 2 and logs
    /// it. It saves the store, turns tutorials off and loads the menu through the loading scene.
    /// </summary>
    public void TutorialsEnd() {
        Time.timeScale = 1;

        if (AppManager.instance.StoreManager.myTeamData.levelDataAndDailyTask.levelNum == 1)
        {
            AppManager.instance.StoreManager.myTeamData.levelDataAndDailyTask.flagLevelTask[2] = true;
            Platform.FlurryLogEvent(Flurry.Level, FlurryType.LevelLevel, 12);
        }
        

        AppManager.instance.StoreManager.Save();
        AppManager.instance.isTutorials = false;

        GlobeData.nextScene = 0;
        GlobeData.nextMenu = 1;
        Application.LoadLevel("loading");
    }

    /// <summary>
    /// Tutorial tap: restores normal time, hides the tap hint and performs a normal swing.
    /// </summary>
    public void TutorialsHit() {
        Time.timeScale = 1;
        UIPlaying.instance.dialogGame.tutorialsTapHit.SetActiveRecursively(false);
        Hit();
    }

    public void TutorialsStrikeZone() {
        Time.timeScale = 1;
        UIPlaying.instance.dialogGame.tutorialsStrikeZone.SetActiveRecursively(false);
    }

    /// <summary>
    /// Counts the pending contact time down only while it is positive, so the -1 default is never
    /// touched.
    /// </summary>
    void Update() {
        if (fDidHitTime > 0.0f) {
            fDidHitTime -= Time.deltaTime;
        }

        gameTime += Time.deltaTime;
    }

    /// <summary>
    /// On a wild pitch or passed ball, runners advance and fielders move as they do at the start of
    /// a steal.
    /// </summary>
    public void UpdateStatesAfterWildPitchOrPassedBall() {
        FieldingManager.instance.StartBaserunnersOnWildPitchOrPassedBall();
        FieldingManager.instance.StartFieldersAtBeginningOfSteal();
    }


    /// <summary>
    /// A swing and miss is a strike wherever the pitch was. Otherwise the pitcher decides from the
    /// pitch location.
    /// </summary>
    public bool WasPitchAStrike() {
        return DidBatterSwingAndMiss() || FieldingManager.instance.Pitcher.IsStrike();
    }


    /// <summary>
    /// Once true, Hit and HitInThrow ignore swings, and IsHitByPitch stops reporting. DidHitByPitch
    /// reads it together with the ball position.
    /// </summary>
    public bool didHitByPitch;
    public bool IsBunting {
        get {
            return isBunting;
        }
    }

    public bool IsPickOff {
        get {
            return isPickOff;
        }
    }

    public bool IsStealing {
        get {
            return isStealing;
        }
    }

    #endregion






    private bool didRandomTapHomePlate;
    private bool didRunsScore;

    /// <summary>
    /// Shared with Hit and IsBackAway. A back-away or swing on the current pitch blocks another
    /// swing or back-away.
    /// </summary>
    public bool didBackAway;
    public bool didHit;
    public bool didSwing;

    /// <summary>
    /// HitBall style drives pitch AI in BeforeThrowBall, batter substitution in ShowChange and the
    /// batting crowd sound. Any other value uses the steal decision and pitcher substitution
    /// instead.
    /// </summary>
    public EGameStyle gameStyle;
    public bool isStartInThrow;

    /// <summary>
    /// True when the batter swung and no accepted contact was found.
    /// </summary>
    public bool DidBatterSwingAndMiss() {
        return didSwing && !didHit;
    }

    /// <summary>
    /// True only after a hit-by-pitch has been applied and the ball is below 0.5 on x or z.
    /// </summary>
    public bool DidHitByPitch() {
        if (!didHitByPitch) {
            return false;
        }

        if (FieldingManager.instance.Ball.transform.position.x >= 0.5f && FieldingManager.instance.Ball.transform.position.z >= 0.5f) {
            return false;
        }

        return true;
    }


    public static GameplayManager Instance;
    private bool practiceSwingEnabled;
    private bool practiceSwingPending;
    public ScoreBoard scoreBoard;


    /// <summary>
    /// The first instance becomes Instance. Any later copy destroys its own GameObject at once, so
    /// only one manager survives in a scene.
    /// </summary>
    void Awake () {

        if(Instance == null){
            Instance = this;
        }
        else
        {
            DestroyImmediate(gameObject);
        }

        gameTime = 0;
    }
    #endregion

    /// <summary>
    /// Receives trajectory points for display from ThrowPitch and DrawPitch.
    /// </summary>
    public TestMesh testMesh;


    #region Batter State
    /// <summary>
    /// Contact values written by Hit through the ref arguments, or set directly by HitInThrow and
    /// TestHit. StartHitBall reads them.
    /// </summary>
    private float hitAngle;
    private float hitBallTime;
    private float hitByPitchTime;
    private Vector3 hitDirection;
    private Vector3 hitPosition;
    private float hitPosX;
    private float hitPosY;
    public bool bBallErrored;
    public bool bBallFieldedOrCaught;
    public bool bFielderTouchingBaseWithBall;
    /// <summary>
    /// Nineteen per-pitch flags that InitPitch clears.
    /// </summary>
    public bool[] pitchFlag = new bool[19];

    public int iBaseTouchedByFielder;
    /// <summary>
    /// Index of the fielder holding the ball. GoExtraAction uses it to pick the thrower on an
    /// extra-base attempt.
    /// </summary>
    public int iFieldingPlayerWithBall;
    #endregion
}
