public partial class Game : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Prepares a race for the given 1-based stage. It shows the mount chosen by
    /// MainScene.nowHorseId, then sets textures, charges the entry fee, fills the per-runner stat
    /// arrays and places the finish line. The player uses slot 0 and opponents use slots 1 to
    /// H_MAX-1. Returns true only when that full setup ran, and false when hInited is already set
    /// or checkFoodAndMoney does not return 1.
    /// </summary>
    public virtual bool initRaceStart(int stage) {
        // Never reassigned, so the player's hLuck[0] is 0.
        int luck = 0;
        isPause = false;
        initGame();
        // Ids 4 to 7 each select one alternate mount. Any other id, including 0 to 3, falls to the
        // last branch with horse1 and its rider objects. Each branch enables only the chosen
        // object's Horse component and skinned renderers.
        if (MainScene.nowHorseId == 4) {
            tiger1.GetComponent("Horse").active = true;
            horse1.GetComponent("Horse").active = false;
            mybug1.GetComponent("Horse").active = false;
            hrchr1.GetComponent("Horse").active = false;
            drago1.GetComponent("Horse").active = false;
            setRenderersActive(tiger1, true);
            setRenderersActive(horse1, false);
            setRenderersActive(horse1Man, false);
            setRenderersActive(mybug1, false);
            setRenderersActive(jiangshi, false);
            setRenderersActive(hrchr1, false);
            setRenderersActive(drago1, false);
            // Slot 0 of hHorse is the player's runner; later steps read its particle emitter and z
            // position from here.
            hHorse[0] = tiger1;
            // Unused mounts drop to y -100 and shift 100 units in x and z. The shift is relative,
            // so each call moves them a further 100 units.
            hideAway(horse1);
            hideAway(horse1Man);
            hideAway(jiangshi);
            hideAway(mybug1);
            hideAway(hrchr1);
            hideAway(drago1);
            setHeight(tiger1, 0.2f);
        } else if (MainScene.nowHorseId == 5) {
            tiger1.GetComponent("Horse").active = false;
            horse1.GetComponent("Horse").active = false;
            mybug1.GetComponent("Horse").active = true;
            hrchr1.GetComponent("Horse").active = false;
            drago1.GetComponent("Horse").active = false;
            setRenderersActive(tiger1, false);
            setRenderersActive(horse1, false);
            setRenderersActive(horse1Man, false);
            setRenderersActive(mybug1, true);
            setRenderersActive(jiangshi, false);
            setRenderersActive(hrchr1, false);
            setRenderersActive(drago1, false);
            hHorse[0] = mybug1;
            hideAway(horse1);
            hideAway(horse1Man);
            hideAway(jiangshi);
            hideAway(tiger1);
            hideAway(hrchr1);
            hideAway(drago1);
            setHeight(mybug1, 0.7f);
        } else if (MainScene.nowHorseId == 6) {
            tiger1.GetComponent("Horse").active = false;
            horse1.GetComponent("Horse").active = false;
            mybug1.GetComponent("Horse").active = false;
            hrchr1.GetComponent("Horse").active = true;
            drago1.GetComponent("Horse").active = false;
            setRenderersActive(tiger1, false);
            setRenderersActive(horse1, false);
            setRenderersActive(horse1Man, false);
            setRenderersActive(mybug1, false);
            setRenderersActive(jiangshi, false);
            setRenderersActive(hrchr1, true);
            setRenderersActive(drago1, false);
            hHorse[0] = hrchr1;
            hideAway(horse1);
            hideAway(horse1Man);
            hideAway(jiangshi);
            hideAway(tiger1);
            hideAway(mybug1);
            hideAway(drago1);
            setHeight(hrchr1, 0.3f);
        } else if (MainScene.nowHorseId == 7) {
            tiger1.GetComponent("Horse").active = false;
            horse1.GetComponent("Horse").active = false;
            mybug1.GetComponent("Horse").active = false;
            hrchr1.GetComponent("Horse").active = false;
            drago1.GetComponent("Horse").active = true;
            setRenderersActive(tiger1, false);
            setRenderersActive(horse1, false);
            setRenderersActive(horse1Man, false);
            setRenderersActive(mybug1, false);
            setRenderersActive(jiangshi, false);
            setRenderersActive(hrchr1, false);
            setRenderersActive(drago1, true);
            hHorse[0] = drago1;
            hideAway(horse1);
            hideAway(horse1Man);
            hideAway(jiangshi);
            hideAway(tiger1);
            hideAway(mybug1);
            hideAway(hrchr1);
            setHeight(drago1, 0.2f);
        } else {
            tiger1.GetComponent("Horse").active = false;
            horse1.GetComponent("Horse").active = true;
            mybug1.GetComponent("Horse").active = false;
            hrchr1.GetComponent("Horse").active = false;
            drago1.GetComponent("Horse").active = false;
            setRenderersActive(tiger1, false);
            setRenderersActive(horse1, true);
            setRenderersActive(horse1Man, true);
            setRenderersActive(mybug1, false);
            setRenderersActive(jiangshi, true);
            setRenderersActive(hrchr1, false);
            setRenderersActive(drago1, false);
            // Here horse1Man and jiangshi both stay visible; which one is shown is settled below
            // by sinking the other to y -100. Alternate mounts are only shifted and keep their
            // height.
            hHorse[0] = horse1;
            setHeight(horse1, 5.4f);
            shiftAway(tiger1);
            shiftAway(mybug1);
            shiftAway(hrchr1);
            shiftAway(drago1);
        }
        // This guard comes after the mount swap. A repeat call therefore still switches the
        // visible mount but skips the reset, charging and stat setup below.
        if (hInited) return false;
        // Ids 0 to 2 get the same texture and rider in both branches. For id 3, the gamble state
        // uses hTexture[0] with horse1Man; otherwise it uses hTexture[6] with jiangshi raised to
        // 5.7 and horse1Man sunk. Ids 4 and up match no case.
        if (curState == STATE_GAMBLE) {
            if (MainScene.nowHorseId == 0) {
                myHorseMat.mainTexture = hTexture[0];
                setHeight(horse1Man, 5.7f);
                setHeight(jiangshi, -100);
            }
            if (MainScene.nowHorseId == 1) {
                myHorseMat.mainTexture = hTexture[3];
                setHeight(horse1Man, 5.7f);
                setHeight(jiangshi, -100);
            }
            if (MainScene.nowHorseId == 2) {
                myHorseMat.mainTexture = hTexture[4];
                setHeight(horse1Man, 5.7f);
                setHeight(jiangshi, -100);
            }
            if (MainScene.nowHorseId == 3) {
                myHorseMat.mainTexture = hTexture[0];
                setHeight(horse1Man, 5.7f);
                setHeight(jiangshi, -100);
            }
        } else {
            if (MainScene.nowHorseId == 0) {
                myHorseMat.mainTexture = hTexture[0];
                setHeight(horse1Man, 5.7f);
                setHeight(jiangshi, -100);
            }
            if (MainScene.nowHorseId == 1) {
                myHorseMat.mainTexture = hTexture[3];
                setHeight(horse1Man, 5.7f);
                setHeight(jiangshi, -100);
            }
            if (MainScene.nowHorseId == 2) {
                myHorseMat.mainTexture = hTexture[4];
                setHeight(horse1Man, 5.7f);
                setHeight(jiangshi, -100);
            }
            if (MainScene.nowHorseId == 3) {
                myHorseMat.mainTexture = hTexture[6];
                setHeight(horse1Man, -100);
                setHeight(jiangshi, 5.7f);
            }
        }
        initGameData();
        isCtrlMode = false;
        UnityEngine.ParticleEmitter emitter = (UnityEngine.ParticleEmitter)hHorse[0].GetComponentInChildren(typeof(UnityEngine.ParticleEmitter));
        emitter.emit = false;
        runTimes = 0;
        // stage is 1-based, so stage 1 reads hStageM[0]. RaceM is taken before the stage
        // adjustment further down, so the finish distance uses the unmodified stage.
        RaceM = hStageM[stage - 1];
        // Places this object 3 units ahead of the player's runner on z.
        setDepth(transform, hHorse[0].position.z + 3);
        arrowoffset.z = 5.6f;
        arrowoffset.x = -2f;
        initBoxPos();
        hEnds = 0;
        hMySort = 0;
        readyTimes = 0;
        setAllHorseRewind();
        setAllHorsePlay(false);
        // Arrays are allocated fresh on each setup, so every entry starts at 0.
        hSpeed = new float[H_MAX];
        hSpeedAdd = new float[H_MAX];
        hPower = new float[H_MAX];
        hRecovery = new float[H_MAX];
        hStamina = new float[H_MAX];
        hTimes = new int[H_MAX];
        hLuck = new int[H_MAX];
        hSort = new int[H_MAX];
        hRunning = new int[H_MAX];
        // The fee check reads hStage, not the stage argument. On failure the method returns with
        // hInited still false, so a later call redoes the full setup.
        if (checkFoodAndMoney(hStage) != 1) return false;
        myMoney -= hStageD[hStage - 1];
        // The food cost grows with the mount id: id 7 costs the stage's hStageF entry plus 7.
        myFood -= hStageF[hStage - 1] + MainScene.nowHorseId;
        // Writing both balances to PlayerPrefs keeps the charge across app restarts.
        UnityEngine.PlayerPrefs.SetInt("myMoney", myMoney);
        UnityEngine.PlayerPrefs.SetInt("myFood", myFood);
        // Player stats come from per-mount tables indexed by nowHorseId; power starts at
        // H_POWER_MAX, like every opponent's.
        hSpeed[0] = mySpeed[MainScene.nowHorseId];
        hPower[0] = H_POWER_MAX;
        hRecovery[0] = myRecovery[MainScene.nowHorseId];
        hStamina[0] = myStamina[MainScene.nowHorseId];
        hMySpeedPower = mySpeedPower[MainScene.nowHorseId];
        hTimes[0] = 0;
        hLuck[0] = luck;
        hSort[0] = 0;
        hRunning[0] = 1;
        float bonus;
        // Opponent strength depends on starslevel. For a value other than 0 or 1, no branch runs
        // and opponent slots keep all-zero stats, including hRunning.
        if (starslevel == 1) {
            if (stage < 24) {
                // Below stage 24, opponents on this level are tuned as if the stage were 4 lower.
                // For stages 1 to 4 this goes to 0 or below: bonus clamps to 0 and recovery falls
                // under 0.01.
                stage -= 4;
                for (int k = 1; k < H_MAX; k++) {
                    // (stage - 3) is an integer before the float division, and the clamp below
                    // keeps bonus at 0 for stages under 3.
                    bonus = 0.1f * ((stage - 3) / 30f) * UnityEngine.Random.Range(0.5f, 1.2f);
                    if (bonus < 0) bonus = 0;
                    hSpeed[k] = H_SPEED_BASE + (stage - 1) / 105f + bonus;
                    hSpeedAdd[k] = 0;
                    hPower[k] = H_POWER_MAX;
                    hRecovery[k] = 0.01f + (stage - 1) / 5000f;
                    hStamina[k] = 0.0012f - (stage - 1) / 100000f;
                    hLuck[k] = (int)UnityEngine.Random.Range(0f, 0.05f);
                    hTimes[k] = 0;
                    hSort[k] = 0;
                    hRunning[k] = 1;
                }
            } else {
                // From stage 24 up, base stats freeze at stage-22 values and only speed keeps
                // rising, by 0.002 per stage above 22. Stage 30 adds 8 * 0.002 = 0.016.
                int baseStage = 22;
                for (int k = 1; k < H_MAX; k++) {
                    bonus = 0.1f * ((baseStage - 3) / 30f) * UnityEngine.Random.Range(0.5f, 1.2f);
                    if (bonus < 0) bonus = 0;
                    hSpeed[k] = H_SPEED_BASE + (baseStage - 1) / 105f + bonus + (stage - baseStage) * 0.002f;
                    hSpeedAdd[k] = 0;
                    hPower[k] = H_POWER_MAX;
                    hRecovery[k] = 0.01f + (baseStage - 1) / 5000f;
                    hStamina[k] = 0.0012f - (baseStage - 1) / 100000f;
                    hLuck[k] = (int)UnityEngine.Random.Range(0f, 0.05f);
                    hTimes[k] = 0;
                    hSort[k] = 0;
                    hRunning[k] = 1;
                }
            }
        } else if (starslevel == 0) {
            for (int k = 1; k < H_MAX; k++) {
                // Worked example at stage 10: 0.1 * 7/30 ≈ 0.0233, times a random 0.5 to 1.2,
                // gives about 0.012 to 0.028.
                bonus = 0.1f * ((stage - 3) / 30f) * UnityEngine.Random.Range(0.5f, 1.2f);
                if (bonus < 0) bonus = 0;
                // At stage 10, speed is H_SPEED_BASE + 9/105 ≈ +0.086 plus the bonus. Recovery is
                // 0.01 + 9/5000 = 0.0118, and stamina is 0.0012 - 9/100000 = 0.00111.
                hSpeed[k] = H_SPEED_BASE + (stage - 1) / 105f + bonus;
                hSpeedAdd[k] = 0;
                hPower[k] = H_POWER_MAX;
                hRecovery[k] = 0.01f + (stage - 1) / 5000f;
                hStamina[k] = 0.0012f - (stage - 1) / 100000f;
                hLuck[k] = (int)UnityEngine.Random.Range(0f, 0.05f);
                hTimes[k] = 0;
                hSort[k] = 0;
                hRunning[k] = 1;
            }
        }
        // The cast truncates getz's result to an integer.
        target_startz = (int)getz();
        // The finish line sits at the stage's race distance on z.
        setDepth(finishLine, RaceM);
        // Pickup and trap objects start the race parked at z -100.
        setDepth(strBox, -100);
        setDepth(speedBox, -100);
        setDepth(foodBox, -100);
        setDepth(moneyBox, -100);
        setDepth(trapBox, -100);
        setDepth(mushroom, -100);
        // Marks setup complete, so later calls stop at the hInited guard; gOver is cleared for the
        // new race.
        hInited = true;
        gOver = false;
        return true;
    }

    /// <summary>
    /// GetComponentsInChildren also returns renderers on target itself, so every skinned mesh in
    /// the hierarchy is toggled.
    /// </summary>
    private static void setRenderersActive(UnityEngine.Transform target, bool state) {
        foreach (UnityEngine.Component renderer in target.GetComponentsInChildren(typeof(UnityEngine.SkinnedMeshRenderer))) renderer.active = state;
    }

    /// <summary>
    /// Transform.position returns a Vector3 copy, so one axis is changed on a local and the whole
    /// vector is assigned back; setDepth does the same for z.
    /// </summary>
    private static void setHeight(UnityEngine.Transform target, float y) {
        UnityEngine.Vector3 position = target.position;
        position.y = y;
        target.position = position;
    }

    private static void setDepth(UnityEngine.Transform target, float z) {
        UnityEngine.Vector3 position = target.position;
        position.z = z;
        target.position = position;
    }

    /// <summary>
    /// Moves relative to the current position, not to a fixed spot.
    /// </summary>
    private static void shiftAway(UnityEngine.Transform target) {
        UnityEngine.Vector3 position = target.position;
        position.z -= 100;
        position.x -= 100;
        target.position = position;
    }

    /// <summary>
    /// Sinks the object below the ground and pushes it aside in one step.
    /// </summary>
    private static void hideAway(UnityEngine.Transform target) {
        setHeight(target, -100);
        shiftAway(target);
    }
}
