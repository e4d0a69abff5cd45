/*
 * Drives the 3D ball table: it listens for string events on NResponder, spawns, throws, merges and
 * destroys ball objects, and keeps BallModel's saved ball list in step with the balls under
 * ballContainer. Start registers the handlers and starts a self-repeating check that saves the
 * table once balls come to rest. InitGame must run before the other handlers, because it builds
 * the effect pool, the target ball and the first waiting ball, then restores saved balls. The next
 * ball to throw is held in waitBall, colorRandomBall or bombBall, and mirrored in currentWaitBall
 * and Game3DModelLocator.waitBall. Clearing a level runs a timed coroutine that flips the table
 * and advances the level, with isSuccess blocking new balls and saves meanwhile.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using com.bribevex.Context.Game3D;
using com.bribevex.Context.Game3D.responder;
using com.bribevex.Context.Game3D.constants;
using com.bribevex.Context.Game3D.manager;
using static ManagerMediator;
using com.bribevex.Common;
using com.bribevex.Context.Game.Ball;
using com.bribevex.ChannelSDK;

public class Game3DControl : MonoBehaviour
{
    //游戏桌相关
    public GameObject coverObject;//遮罩播放动画时禁止操作
    public GameObject tableObject;//游戏台面
    public GameObject ballContainer;//小球容器
    public GameObject tableContainer;//游戏台面容器
    public GameObject shadowContainer;//小球影子容器
    public GameObject destParticalObject;//目的球升级特效
    public GameObject bombParticalObject;//炸弹爆炸特效
    public GameObject paticalContainer;//特效容器

    //奖励球相关
    public GameObject particalRed;
    public GameObject particalStar;
    //桌布背景
    public GameObject BGobiect;
    //当前球
    private GameObject currentBall;
    //下一次扔出去的球
    private GameObject waitBall;
    //目的球
    private GameObject descBall;
    /// <summary>
    /// Pool of up to ten merge effect objects, allocated in InitGame and filled on demand by
    /// getEffectObject.
    /// </summary>
    private GameObject[] particalObjectArr;
    /// <summary>
    /// Color ball waiting to be thrown; while it or bombBall is set, no other special ball and no
    /// normal wait ball is created.
    /// </summary>
    private GameObject colorRandomBall = null;
    private GameObject bombBall = null;
    /// <summary>
    /// Set at the end of InitGame; until then SetTableDatas does nothing, so spawning the first
    /// wait ball cannot overwrite the saved ball list before createOldDatas reads it.
    /// </summary>
    private bool HaveInit = false;
    /// <summary>
    /// Last value given to setBallKinematic, so the balls are only walked when the state changes.
    /// </summary>
    private bool IsBallKinematic = false;

    //当前等待扔出去的球
    private GameObject currentWaitBall;
    private GameObject currentTable;
    /// <summary>
    /// Counts checks that saw a moving ball; once it passes four, the table is saved even though
    /// balls are still moving.
    /// </summary>
    private int saveFlagCount = 0;
    /// <summary>
    /// Ball that reached the target, held between gameSuccesshandler and the level change
    /// coroutine.
    /// </summary>
    private GameObject successBall = null;
    /// <summary>
    /// Camera position to return to at the end of a level change; both gameSuccesshandler and
    /// upCameraHandler overwrite it.
    /// </summary>
    private Vector3 oldCameraPos = new Vector3();

    void Start()
    {
        // The pool is set up before any handler can create prefabs.
        PrefabPool3DManager.init();
        // Each handler receives an ArrayList of arguments; the indexes it reads are described at
        // the handler.
        NResponder.Instance.addEventListener("initgame", InitGame);
        NResponder.Instance.addEventListener("castball", doCastBall);
        NResponder.Instance.addEventListener("createball", createBallhandler);
        NResponder.Instance.addEventListener("removeball", removeBallhandler);
        NResponder.Instance.addEventListener("gamesuccess", gameSuccesshandler);
        NResponder.Instance.addEventListener("restartgame", restartGameHandler);
        NResponder.Instance.addEventListener("cleartable", clearTableHandler);
        NResponder.Instance.addEventListener("usecolorball", useColorBallHandler);
        NResponder.Instance.addEventListener("usebombball", useBombBallHandler);
        NResponder.Instance.addEventListener("playbombball", playBombBallHandler);
        NResponder.Instance.addEventListener("upcamera", upCameraHandler);
        NResponder.Instance.addEventListener("updateskin", updateSkinHandler);
        NResponder.Instance.addEventListener("updatetable", updateTableHandler);
        NResponder.Instance.addEventListener("addbuff", addBuffHandler);
        NResponder.Instance.addEventListener("removebuff", removeBuffHandler);

        float screenr = (float)Screen.height / Screen.width;
        float r = 16f / 9f;
        LogManager.Log("分辨率,screenr=" + screenr + ",r=" + r);
        // Screens taller than 16:9 widen the vertical field of view in proportion: 405/16 equals
        // 45 times 9/16, so the value is 45 * screenr / r. For 1080x2340, screenr is about 2.167
        // and the view is about 54.8 degrees; 16:9 and wider screens keep 45.
        if (screenr >= r)
        {
            Camera.main.GetComponent<Camera>().fieldOfView = 405 * (float)Screen.height / (Screen.width * 16);    //根据高计算
        }
        else
        {
            Camera.main.GetComponent<Camera>().fieldOfView = 45;    //默认
        }

        // Starts the rest-detection loop, which reschedules itself for the life of this object.
        SaveTableData();
    }

    /// <summary>
    /// 检测保存台布数据
    /// </summary>
    private void SaveTableData()
    {
        // Each tick checks ball speeds and schedules the next tick at its end, so the check never
        // stops. A save happens when all balls are below speed 0.1 after movement was seen, and
        // also on every fifth tick that saw movement, so a table that keeps moving still gets
        // saved.
        ManagerMediator.TaskQueueManager.DelayAction(() =>
        {
            bool haveChange = false;
            for (int i = 0; i < ballContainer.transform.childCount; i++)
            {
                if (ballContainer.transform.GetChild(i).gameObject.GetComponent<Rigidbody>().velocity.magnitude > 0.1f)
                {
                    haveChange = true;
                    // Any movement marks the table unsaved, so the next still tick saves it.
                    haveSaveTable = false;
                    break;
                }
            }

            if (!haveChange && !haveSaveTable)
            {
                SetTableDatas();
                haveSaveTable = true;
                // Hides the input cover that doCastBall turned on, once the thrown ball and the
                // table have settled.
                coverObject.SetActive(false);
            }
            else if (haveChange)
            {
                saveFlagCount++;
                if (saveFlagCount > 4)
                {
                    SetTableDatas();
                    saveFlagCount = 0;
                }
            }
            SaveTableData();
        }, 1);
    }


    /// <summary>
    /// True when the last still state has been saved; it starts true, so nothing is saved here
    /// before movement is first seen.
    /// </summary>
    bool haveSaveTable = true;

    /// <summary>
    /// 初始化游戏
    /// </summary>
    void InitGame(ArrayList arr)
    {
        // Model data and skin are set first because createDescBall and createNewBall read the
        // current skin and level; HaveInit is set last.
        Game3DModelLocator.Instance.initData();
        particalObjectArr = new GameObject[10];
        Game3DModelLocator.Instance.resetBallSkin(BallModel.Instance.SelectBall, true);
        Game3DModelLocator.Instance.resetTableModel(BallModel.Instance.SelectTable);
        createDescBall();

        // A fresh start at the first level with no saved balls seeds one table ball of value 1 at
        // (-2, 0.5, 3) and a wait ball of the same value, so the first throw can merge and the
        // guide has a target.
        if (BallModel.Instance.BallDatas.Count <= 0 && Game3DModelLocator.Instance.level == Game3DConfig.LevelFrom)
        {
            BallData ball = new BallData(1, -2f, 0.5f, 3f);
            BallModel.Instance.BallDatas.Add(ball);
            createNewBall(1);
        }
        else
        {
            createNewBall();
        }

        // Builds table balls from BallDatas, including the seeded entry.
        createOldDatas();
        initGuide();
        HaveInit = true;
    }

    /// <summary>
    /// Sends "initguide" with 1, the nearest table ball of the same value and the wait ball's
    /// control when such a ball exists; otherwise it sends 2 alone. Only a normal wait ball
    /// qualifies for a guide target.
    /// </summary>
    private void initGuide()
    {
        ArrayList arr = new ArrayList();
        if (waitBall == null)
        {
            arr.Add(2);
            NResponder.Instance.dispatchEvent("initguide", arr);
            return;
        }
        BallControl ballControl = waitBall.GetComponent<BallControl>();
        if (ballControl == null || ballControl.ballType != BallType.normal)
        {
            arr.Add(2);
            NResponder.Instance.dispatchEvent("initguide", arr);
            return;
        }
        BallControl targetBallControl = null;
        // The starting value never blocks the first match, because a null target is always
        // replaced; distances are compared squared.
        float minDs = 100;
        for (int i = 0; i < ballContainer.transform.childCount; ++i)
        {
            GameObject selectObj = ballContainer.transform.GetChild(i).gameObject;
            BallControl selectBallControl = selectObj.GetComponent<BallControl>();
            if (!selectBallControl.isNewBall && selectBallControl.value == ballControl.value)
            {
                float ds = (waitBall.transform.position - selectObj.transform.position).sqrMagnitude;
                if (targetBallControl == null || ds < minDs)
                {
                    targetBallControl = selectBallControl;
                    minDs = ds;
                }
            }
        }
        if (targetBallControl != null)
        {
            arr.Add(1);
            arr.Add(targetBallControl);
            arr.Add(ballControl);
            NResponder.Instance.dispatchEvent("initguide", arr);
        }
        else
        {
            arr.Add(2);
            NResponder.Instance.dispatchEvent("initguide", arr);
        }
    }

    /// <summary>
    /// Swaps the pending normal wait ball for a color ball at the wait position. It does nothing
    /// while a color or bomb ball is already pending, so only one special ball waits at a time.
    /// </summary>
    private void useColorBallHandler(ArrayList arr)
    {
        if (colorRandomBall != null || bombBall != null)
        {
            return;
        }
        colorRandomBall = PrefabPool3DManager.createPrefab(Game3DConfig.prefabRandomBallPath);
        if (colorRandomBall != null)
        {
            // The random ball prefab gets its BallControl here, whereas the bomb path reads one
            // that must already be on its prefab.
            BallControl ballControl = colorRandomBall.AddComponent<BallControl>();

            colorRandomBall.transform.parent = ballContainer.transform;
            colorRandomBall.transform.position = Game3DModelLocator.Instance.getWaitBallPos(colorRandomBall);
            colorRandomBall.GetComponent<BallControl>().setShadowObj(PrefabPool3DManager.createPrefab(Game3DConfig.prefabShadowPath));
            colorRandomBall.GetComponent<BallControl>().shadowObj.transform.parent = shadowContainer.transform;
            if (colorRandomBall != null)
            {
                deleteBall(waitBall);
            }
            // Kinematic holds it at the wait position until doCastBall releases it.
            colorRandomBall.GetComponent<Rigidbody>().isKinematic = true;
            ballControl.isNewBall = true;
            ballControl.ballType = BallType.color;

            // Both references point at the new ball so doCastBall throws it and the model treats
            // it as the waiting ball.
            Game3DModelLocator.Instance.waitBall = colorRandomBall;
            currentWaitBall = colorRandomBall;
        }
    }

    /// <summary>
    /// Same swap as useColorBallHandler, but with the bomb prefab and BallType.bomb.
    /// </summary>
    private void useBombBallHandler(ArrayList arr)
    {
        if (colorRandomBall != null || bombBall != null)
        {
            return;
        }
        bombBall = PrefabPool3DManager.createPrefab(Game3DConfig.prefabBombBallPath);
        if (bombBall != null)
        {
            BallControl ballControl = bombBall.GetComponent<BallControl>();

            bombBall.transform.parent = ballContainer.transform;
            bombBall.transform.position = Game3DModelLocator.Instance.getWaitBallPos(bombBall);
            bombBall.GetComponent<BallControl>().setShadowObj(PrefabPool3DManager.createPrefab(Game3DConfig.prefabShadowPath));
            bombBall.GetComponent<BallControl>().shadowObj.transform.parent = shadowContainer.transform;
            if (bombBall != null)
            {
                deleteBall(waitBall);
            }
            bombBall.GetComponent<Rigidbody>().isKinematic = true;
            ballControl.isNewBall = true;
            ballControl.ballType = BallType.bomb;

            Game3DModelLocator.Instance.waitBall = bombBall;
            currentWaitBall = bombBall;

        }
    }

    /// <summary>
    /// Expects the bomb object, the wait ball object and a buff type at indexes 0 to 2. Thrown
    /// balls within squared distance 8 (about 2.83 units) of the bomb are pushed away or shattered
    /// depending on value, then the bomb's own buff is rewarded and the bomb removed.
    /// </summary>
    private void playBombBallHandler(ArrayList arr)
    {
        LogManager.Log("播放炸弹特效");
        bombBall = arr[0] as GameObject;
        GameObject eff = bombParticalObject;
        eff.SetActive(true);
        eff.transform.parent = paticalContainer.transform;
        eff.transform.position = new Vector3(bombBall.transform.position.x, eff.transform.position.y, bombBall.transform.position.z);
        eff.GetComponent<ParticleSystem>().Play();
        // Threshold two below numberTo: with numberTo 10, balls of value 8 or more are pushed away
        // and balls of 7 or less are destroyed.
        int destLevel = Game3DModelLocator.Instance.numberTo - 2;
        LogManager.LogWarning("当前等级", Game3DModelLocator.Instance.level);
        LogManager.LogWarning("最小等级", Game3DModelLocator.Instance.numberFrom);
        LogManager.LogWarning("最大等级", Game3DModelLocator.Instance.numberTo);
        LogManager.LogWarning("判断等级", destLevel);
        for (int i = 0; i < ballContainer.transform.childCount; i++)
        {
            GameObject obj = ballContainer.transform.GetChild(i).gameObject;
            BallControl ballControl = obj.GetComponent<BallControl>();
            if (!ballControl.isNewBall)
            {
                if ((bombBall.transform.position - obj.transform.position).sqrMagnitude < 8f)
                {
                    if (ballControl.value >= destLevel)
                    {
                        Rigidbody rigidbody = obj.GetComponent<Rigidbody>();
                        Vector3 swipeSir = (obj.transform.position - bombBall.transform.position);  //炸弹球到每个球之间的方向
                        // The direction is not normalized, so a ball farther away inside the
                        // radius gets a larger push.
                        rigidbody.AddForce(swipeSir * 700f);
                        LogManager.LogWarning("蹦走", ballControl.value);
                    }
                    else
                    {
                        eff = getEffectObject();
                        eff.transform.parent = paticalContainer.transform;
                        eff.transform.position = obj.transform.position;
                        eff.GetComponent<ParticleSystem>().Play();
                        if (ballControl.buffType != BallBuffType.empty)
                        {
                            // A shattered ball still pays out its buff before it is removed.
                            rewardBuff(ballControl.buffType, obj);
                        }
                        deleteBall(obj);
                        // deleteBall detaches the ball at once, so the next child shifts into
                        // index i and has to be visited again.
                        i--;
                        LogManager.LogWarning("炸碎", ballControl.value);
                    }
                }
            }
        }

        GameObject waitBallObj = arr[1] as GameObject;
        if (waitBallObj != null)
        {
            // The wait ball skips the radius check and is tested by value only.
            if (waitBallObj.GetComponent<BallControl>().value < destLevel)
            {
                eff = getEffectObject();
                eff.transform.parent = paticalContainer.transform;
                eff.transform.position = waitBallObj.transform.position;
                eff.GetComponent<ParticleSystem>().Play();
                deleteBall(waitBallObj);
                if (waitBallObj == waitBall)
                {
                    waitBall = null;
                    // A new wait ball is requested 0.4 seconds later through DelayCall, as after a
                    // throw.
                    StartCoroutine(DelayCall());
                }
            }

        }

        rewardBuff((BallBuffType)arr[2], bombBall);
        deleteBall(bombBall);
        bombBall = null;
    }

    /// <summary>
    /// Destroys every thrown ball and leaves the ball waiting to be thrown.
    /// </summary>
    private void clearTableHandler(ArrayList arr)
    {
        for (int i = 0; i < ballContainer.transform.childCount; i++)
        {
            GameObject obj = ballContainer.transform.GetChild(i).gameObject;
            if (!obj.GetComponent<BallControl>().isNewBall)
            {
                deleteBall(obj);
                // Steps back because deleteBall removes the child from the container immediately.
                i--;
            }

        }
    }

    /// <summary>
    /// Resets the stored level to LevelFrom and the model, destroys every child of ballContainer
    /// including the waiting one, and forgets any pending special ball.
    /// </summary>
    private void restartGameHandler(ArrayList arr)
    {
        BallModel.Instance.SaveCurrentNum(Game3DConfig.LevelFrom);
        Game3DModelLocator.Instance.initData();
        // Always takes child 0; deleteBall detaches it, so the count falls and the loop ends.
        while (ballContainer.transform.childCount > 0)
        {
            GameObject obj = ballContainer.transform.GetChild(0).gameObject;

            deleteBall(obj);
        }
        deleteBall(waitBall);
        waitBall = null;
        colorRandomBall = null;
        bombBall = null;
        Game3DModelLocator.Instance.isSuccess = false;
        // descBall still exists here, so createDescBall only repositions it and sets its value to
        // the reset level.
        createDescBall();
        createNewBall();
        // Saves the now empty table over the stored ball list.
        SetTableDatas();
    }

    private void updateSkinHandler(ArrayList arr)
    {
        deleteBall(descBall);
        // Nulling the field makes createDescBall instantiate a fresh target ball from the new skin
        // instead of reusing the old one.
        descBall = null;
        createDescBall();
        int defaultvalue = 0;
        // A pending color ball is kept; a normal wait ball is recreated with the new skin and its
        // old value.
        if (colorRandomBall == null)
        {

            if (waitBall != null)
            {
                defaultvalue = waitBall.GetComponent<BallControl>().value;
                deleteBall(waitBall);
                waitBall = null;
                createNewBall(defaultvalue);
            }
        }

        // Order matters: the table is saved first, then cleared, then rebuilt from the saved list.
        // The list holds only value and position, so buffs and ball types are not carried over.
        SetTableDatas();
        clearTableHandler(null);
        createOldDatas();
    }

    /// <summary>
    /// Expects the background material index at index 0; the table prefab comes from the model
    /// Game3DModelLocator currently holds.
    /// </summary>
    private void updateTableHandler(ArrayList arr)
    {

        if (currentTable != null)
        {
            currentTable.transform.parent = null;
            Destroy(currentTable);
        }
        currentTable = PrefabPool3DManager.createPrefab(Game3DModelLocator.Instance.currentTableModel.PrefabPath);
        currentTable.transform.parent = tableContainer.transform;


        //更换桌布背景
        Renderer bgRender = BGobiect.GetComponent<Renderer>();
        int index = (int)arr[0];
        bgRender.sharedMaterial = Resources.Load<Material>(Game3DConfig.getBGMaterialPath(index));
    }
    #region 生成

    /// <summary>
    /// 创建老数据
    /// </summary>
    private void createOldDatas()
    {
        // Creates one ball per saved entry with the current skin, puts it to sleep, places it at
        // its saved position and gives it a shadow. Only value and position are restored.
        foreach (BallData data in BallModel.Instance.BallDatas)
        {
            GameObject obj = PrefabPool3DManager.createPrefab(Game3DModelLocator.Instance.currentBallSkin.PrefabPath);
            obj.transform.parent = ballContainer.transform;
            obj.GetComponent<BallControl>().setValue(data.Num, false);
            obj.GetComponent<Rigidbody>().Sleep();
            obj.transform.position = new Vector3(data.X, data.Y, data.Z);
            obj.GetComponent<BallControl>().setShadowObj(PrefabPool3DManager.createPrefab(Game3DConfig.prefabShadowPath));
            obj.GetComponent<BallControl>().shadowObj.transform.parent = shadowContainer.transform;
        }
    }

    /// <summary>
    /// Strips the given buff from every thrown ball; an empty type is ignored.
    /// </summary>
    private void removeBuffHandler(ArrayList arr)
    {
        BallBuffType type = (BallBuffType)arr[0];
        if (type == BallBuffType.empty)
        {
            return;
        }
        for (int i = 0; i < ballContainer.transform.childCount; i++)
        {
            GameObject obj = ballContainer.transform.GetChild(i).gameObject;
            BallControl ballControl = obj.GetComponent<BallControl>();
            if (!ballControl.isNewBall)
            {
                if (ballControl.buffType == type)
                {
                    ballControl.setBuff(BallBuffType.empty);
                }
            }
        }
    }

    /// <summary>
    /// Star takes its target count from index 1; red derives its count from the number of container
    /// children, wait ball included.
    /// </summary>
    private void addBuffHandler(ArrayList arr)
    {
        BallBuffType type = (BallBuffType)arr[0];
        if (type == BallBuffType.empty)
        {
            return;
        }
        int ballCount = ballContainer.transform.childCount;
        int count = 0;
        switch (type)
        {
            case BallBuffType.star:
                count = (int)arr[1];
                addStarBuff(count);
                break;
            case BallBuffType.red:
                // One red per full 20 children plus one: 45 children give (45 - 5) / 20 + 1 = 3.
                count = (ballCount - ballCount % 20) / 20 + 1;
                addRedBuff(count);
                break;
        }
    }

    /// <summary>
    /// Tops up star buffs to the target: existing stars on thrown balls are counted, then empty
    /// normal balls get stars in child order until the target is met. Stars are never removed here.
    /// </summary>
    private void addStarBuff(int count)
    {
        int originalcount = 0;
        BallControl ballControl;
        for (int i = 0; i < ballContainer.transform.childCount; i++)
        {
            GameObject obj = ballContainer.transform.GetChild(i).gameObject;
            ballControl = obj.GetComponent<BallControl>();
            if (!ballControl.isNewBall && ballControl.buffType == BallBuffType.star)
            {
                originalcount++;
            }
        }
        if (originalcount >= count)
        {
            return;
        }
        for (int i = 0; i < ballContainer.transform.childCount; i++)
        {
            GameObject obj = ballContainer.transform.GetChild(i).gameObject;
            ballControl = obj.GetComponent<BallControl>();
            if (!ballControl.isNewBall && ballControl.buffType == BallBuffType.empty && ballControl.ballType == BallType.normal)
            {
                ballControl.setBuff(BallBuffType.star);
                originalcount++;
                if (originalcount >= count)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 新增红包奖励
    /// </summary>
    /// <param name="count"></param>
    private void addRedBuff(int count)
    {
        //计算冷却时间，如果在冷却中，不新增红包
        if (ManagerMediator.SystemTimeManager.ServerTime - BallModel.Instance.LastGetRedPacketTime < com.bribevex.Common.ConfigManager.AppInfoConfig.GetAppRedTime() * 1000)
        {
            return;
        }
        //记录上次获取红包的时间
        BallModel.Instance.LastGetRedPacketBallTime = ManagerMediator.SystemTimeManager.ServerTime;


        // At most one new red ball is created per call, and only when the count on the table is
        // below the target.
        BallControl ballControl;
        int originalcount = 0;
        //计算当前台上红包数量
        for (int i = 0; i < ballContainer.transform.childCount; i++)
        {
            GameObject obj = ballContainer.transform.GetChild(i).gameObject;
            ballControl = obj.GetComponent<BallControl>();
            if (!ballControl.isNewBall)
            {
                if (ballControl.buffType == BallBuffType.red)
                {
                    originalcount++;
                }
                else if (ballControl.ballType == BallType.color)
                {
                    // Any thrown color ball without red is given red here and counted, so color
                    // balls are used before a new one is made.
                    ballControl.setBuff(BallBuffType.red);
                    originalcount++;
                }
            }
        }
        if (originalcount >= count)
        {
            return;
        }

        //产生炸弹
        if (Game3DModelLocator.Instance.isBomb(ballContainer.transform.childCount))
        {
            // The red buff goes on currentWaitBall, which useBombBallHandler sets to the new bomb
            // when it creates one.
            useBombBallHandler(null);
            currentWaitBall.GetComponent<BallControl>().setBuff(BallBuffType.red);
            return;
        }

        BallControl minBallControl = null;
        //从最小的结点变成红包，防止下一步向上比较时升级
        for (int i = 0; i < ballContainer.transform.childCount; i++)
        {
            GameObject obj = ballContainer.transform.GetChild(i).gameObject;
            ballControl = obj.GetComponent<BallControl>();
            if (!ballControl.isNewBall && ballControl.buffType != BallBuffType.red)
            {
                //不是红包
                if (ballControl.buffType == BallBuffType.empty && ballControl.ballType == BallType.normal)
                {
                    // Only balls at or below speed 0.5 are candidates.
                    if (!(obj.GetComponent<Rigidbody>().velocity.magnitude > 0.5f))
                    {
                        if (minBallControl == null || minBallControl.value > ballControl.value)
                        {
                            minBallControl = ballControl;
                        }
                    }
                }
            }
        }
        if (minBallControl != null)
        {
            // The chosen ball is replaced by a color ball at the same position with the same
            // kinematic state, marked as thrown and carrying red.
            Vector3 pos = new Vector3(minBallControl.gameObject.transform.position.x, minBallControl.gameObject.transform.position.y, minBallControl.gameObject.transform.position.z);

            bool isKinematic = minBallControl.gameObject.GetComponent<Rigidbody>().isKinematic;
            deleteBall(minBallControl.gameObject);
            minBallControl = null;
            GameObject obj = PrefabPool3DManager.createPrefab(Game3DConfig.prefabRandomBallPath);
            obj.GetComponent<Rigidbody>().isKinematic = isKinematic;
            if (obj != null)
            {
                BallControl colorBallControl = obj.AddComponent<BallControl>();

                obj.transform.parent = ballContainer.transform;
                obj.transform.position = pos;
                obj.GetComponent<BallControl>().setShadowObj(PrefabPool3DManager.createPrefab(Game3DConfig.prefabShadowPath));
                obj.GetComponent<BallControl>().shadowObj.transform.parent = shadowContainer.transform;
                colorBallControl.isNewBall = false;
                colorBallControl.setBuff(BallBuffType.red);
                colorBallControl.ballType = BallType.color;
            }

        }

    }

    /// <summary>
    /// Applies the kinematic flag to thrown balls only, skipping the walk when the flag is
    /// unchanged.
    /// </summary>
    private void setBallKinematic(bool value)
    {
        if (value != IsBallKinematic)
        {
            for (int i = 0; i < ballContainer.transform.childCount; i++)
            {
                GameObject obj = ballContainer.transform.GetChild(i).gameObject;
                if (!obj.GetComponent<BallControl>().isNewBall)
                {
                    obj.GetComponent<Rigidbody>().isKinematic = value;
                }
            }
        }
        IsBallKinematic = value;
    }

    /// <summary>
    /// 创建目的球
    /// </summary>
    private void createDescBall()
    {
        // Creates the target ball only when none exists; otherwise it is just reset. It sits at
        // (0, 1.1, destPosZ), kinematic and parented to this object rather than ballContainer, so
        // table loops and saves never include it, and it shows the current level.
        if (descBall == null)
        {
            descBall = PrefabPool3DManager.createPrefab(Game3DModelLocator.Instance.currentBallSkin.PrefabPath);
        }
        if (descBall != null)
        {
            descBall.transform.parent = transform;
            descBall.transform.position = new Vector3(0, 1.1f, Game3DConfig.destPosZ);
            descBall.GetComponent<Rigidbody>().isKinematic = true;
            BallControl ballControl = descBall.GetComponent<BallControl>();
            ballControl.setValue(Game3DModelLocator.Instance.level, true);
            ballControl.IsDescBall = true;
        }

    }

    private void createNewBall(int defaultvalue = 0)
    {
        // Does nothing during a level change or while any ball is already waiting.
        if (waitBall != null || Game3DModelLocator.Instance.isSuccess)
        {
            return;
        }
        if (colorRandomBall != null || bombBall != null)
        {
            return;
        }

        waitBall = PrefabPool3DManager.createPrefab(Game3DModelLocator.Instance.currentBallSkin.PrefabPath);

        if (waitBall != null)
        {
            waitBall.transform.parent = ballContainer.transform;
            Vector3 pos = Game3DModelLocator.Instance.getWaitBallPos(waitBall);

            // Starts 1.5 units below the wait position and is tweened up to it in 0.1 seconds.
            waitBall.transform.position = new Vector3(pos.x, pos.y - 1.5f, pos.z);
            BallControl ballControl = waitBall.GetComponent<BallControl>();
            ballControl.reset();
            waitBall.GetComponent<Rigidbody>().isKinematic = true;
            // A positive defaultvalue keeps a given value, as when the skin changes; zero asks the
            // model for a new value.
            if (defaultvalue > 0)
            {
                ballControl.setValue(defaultvalue, true);
            }
            else
            {
                ballControl.setValue(Game3DModelLocator.Instance.getNewValue(), true);
            }
            ballControl.setShadowObj(PrefabPool3DManager.createPrefab(Game3DConfig.prefabShadowPath));
            ballControl.shadowObj.transform.parent = shadowContainer.transform;

            Game3DModelLocator.Instance.waitBall = waitBall;
            currentWaitBall = waitBall;
            waitBall.transform.DOMove(pos, 0.1f);



        }
        // Saves the table; SetTableDatas skips this before HaveInit and during a level change.
        SetTableDatas();
    }
    #endregion

    /// <summary>
    /// 设置台布数据
    /// </summary>
    private void SetTableDatas()
    {
        // Rebuilds BallModel.BallDatas from the thrown balls in child order and saves it.
        if (!HaveInit)
        {
            return;
        }
        if (Game3DModelLocator.Instance.isSuccess)
        {
            return;
        }
        if (BallModel.Instance.BallDatas == null)
        {
            BallModel.Instance.BallDatas = new List<BallData>();
        }
        // The list is emptied in place, so the same list object stays in BallModel.
        while (BallModel.Instance.BallDatas.Count > 0)
        {
            BallModel.Instance.BallDatas.Remove(BallModel.Instance.BallDatas[0]);
        }

        for (int i = 0; i < ballContainer.transform.childCount; i++)
        {
            GameObject obj = ballContainer.transform.GetChild(i).gameObject;
            BallControl ballControl = obj.GetComponent<BallControl>();
            if (!ballControl.isNewBall)
            {
                Rigidbody rigidbody = obj.GetComponent<Rigidbody>();
                // Saving also hands any kinematic thrown ball back to physics.
                if (rigidbody.isKinematic)
                {
                    rigidbody.isKinematic = false;
                }
                if (i < BallModel.Instance.BallDatas.Count)
                {
                    BallModel.Instance.BallDatas[i].Num = ballControl.value;
                    BallModel.Instance.BallDatas[i].X = obj.transform.position.x;
                    BallModel.Instance.BallDatas[i].Y = obj.transform.position.y;
                    BallModel.Instance.BallDatas[i].Z = obj.transform.position.z;
                }
                else
                {
                    BallModel.Instance.BallDatas.Add(new BallData(ballControl.value, obj.transform.position.x, obj.transform.position.y, obj.transform.position.z));
                }
            }
        }

        BallModel.Instance.SaveBallData();

    }

    /// <summary>
    /// 小球投掷
    /// </summary>
    /// <param name="arr"></param>
    private void doCastBall(ArrayList arr)
    {
        // Expects a force vector at index 0, scaled by 1500. The cover blocks input until the
        // SaveTableData loop sees the balls settle.
        if (currentWaitBall != null)
        {
            coverObject.SetActive(true);
            Game3DModelLocator.Instance.ClickCount = 0;
            currentBall = currentWaitBall;
            Vector3 castForce = (Vector3)arr[0];

            Rigidbody rigidbody = currentBall.GetComponent<Rigidbody>();
            rigidbody.isKinematic = false;
            rigidbody.AddForce(castForce * 1500f);
            BallControl ballControl = currentBall.GetComponent<BallControl>();
            // 刚碰撞
            ballControl.haveColid = true;
            ballControl.isMoving = true;
            // From here the ball counts as a table ball in saves, clears and buff loops.
            ballControl.isNewBall = false;
            currentWaitBall = null;
            waitBall = null;
            Game3DModelLocator.Instance.waitBall = null;
            colorRandomBall = null;
            // All wait references are cleared so createNewBall, reached 0.4 seconds later through
            // DelayCall and the "createball" event, is no longer blocked.
            bombBall = null;
            if (IsBallKinematic)
            {
                setBallKinematic(false);
            }
            StartCoroutine(DelayCall());
        }

    }

    /// <summary>
    /// Waits 0.4 seconds, then raises "createball", which createBallhandler receives.
    /// </summary>
    IEnumerator DelayCall()
    {
        yield return new WaitForSeconds(0.4f);
        NResponder.Instance.dispatchEvent("createball", null);
    }


    private void createBallhandler(ArrayList arr)
    {
        createNewBall();
    }

    /// <summary>
    /// Returns the first idle pooled effect, or fills the first empty slot with a new one; with all
    /// ten playing it creates an extra effect that is not stored. particalObjectArr must already
    /// exist, so InitGame has to run first.
    /// </summary>
    private GameObject getEffectObject()
    {
        GameObject eff = null;
        for (int i = 0; i < particalObjectArr.Length; i++)
        {
            eff = particalObjectArr[i];
            if (eff != null)
            {
                if (!eff.GetComponent<ParticleSystem>().isPlaying)
                {
                    return eff;
                }
            }
            else
            {
                eff = PrefabPool3DManager.createPrefab(Game3DConfig.prefabCombineEffectPath);
                particalObjectArr[i] = eff;
                return eff;
            }
        }
        //粒子特效一共10个，如果用完，就临时创造一个
        eff = PrefabPool3DManager.createPrefab(Game3DConfig.prefabCombineEffectPath);
        return eff;
    }

    /// <summary>
    /// 移除相同的小球
    /// </summary>
    /// <param name="arr"></param>
    private void removeBallhandler(ArrayList arr)
    {
        // Expects the ball to remove, the merge position and two buff types at indexes 0 to 3; an
        // empty list is ignored.
        if (arr.Count > 0)
        {
            AllSDKManager.Vibrate();
            GameObject removeNode = (GameObject)arr[0];
            Vector3 combinePos = (Vector3)arr[1];
            rewardBuff((BallBuffType)arr[2], removeNode);
            rewardBuff((BallBuffType)arr[3], removeNode);
            GameObject eff = getEffectObject();
            eff.transform.parent = paticalContainer.transform;
            eff.transform.position = combinePos;
            eff.GetComponent<ParticleSystem>().Play();

            removeNode.transform.parent = null;
            Game3DModelLocator.Instance.addOneClick();

            BallControl removeBallControl = removeNode.GetComponent<BallControl>();
            // Clearing colorRandomBall before createBallhandler matters: createNewBall refuses to
            // spawn while a color ball is pending.
            if (removeBallControl.ballType == BallType.color)
            {
                colorRandomBall = null;
            }
            // If the merged-away ball was still waiting, a replacement is created right away.
            if (removeBallControl.isNewBall)
            {
                waitBall = null;
                createBallhandler(null);
            }
            deleteBall(removeNode);
            SetTableDatas();
        }
    }

    /// <summary>
    /// 小球消失后奖励得到的buff
    /// </summary>
    /// <param name="type"></param>
    /// <param name="ballobj"></param>
    private void rewardBuff(BallBuffType type, GameObject ballobj)
    {
        // Red plays its effect 1.1 units above the ball and shows the red packet 1.2 seconds later
        // through DelayCallRewardBuff; star plays its effect 2 units above, adds the item at once
        // and plays a sound.
        if (type == BallBuffType.empty)
        {
            return;
        }
        if (type == BallBuffType.red)
        {
            particalRed.SetActive(true);
            particalRed.transform.position = new Vector3(ballobj.transform.position.x, ballobj.transform.position.y + 1.1f, ballobj.transform.position.z);
            particalRed.GetComponent<ParticleSystem>().Play();

            StartCoroutine(DelayCallRewardBuff(type));
        }
        else if (type == BallBuffType.star)
        {
            particalStar.SetActive(true);
            particalStar.transform.position = new Vector3(ballobj.transform.position.x, ballobj.transform.position.y + 2f, ballobj.transform.position.z);
            particalStar.GetComponent<ParticleSystem>().Play();

            BallModel.Instance.AddItem(1, 20, -1);
            AudioManager.PlayAudio(AudioId.GoldBoom);
        }

    }

    IEnumerator DelayCallRewardBuff(BallBuffType type)
    {
        yield return new WaitForSeconds(1.2f);
        if (type == BallBuffType.red)
        {
            BallModel.Instance.ShowRedPacketOnBall();
        }
    }

    /// <summary>
    /// 目的球消失，进入下一关
    /// </summary>
    /// <param name="arr"></param>
    private void gameSuccesshandler(ArrayList arr)
    {
        // isSuccess makes this run once per level and also stops createNewBall and SetTableDatas
        // until the level change ends.
        if (arr.Count > 0 && !Game3DModelLocator.Instance.isSuccess)
        {
            Game3DModelLocator.Instance.isSuccess = true;
            BallSignalManager.Instance.ViewSignalManager.BallSetPanelStateSignal.Dispatch(false);
            coverObject.SetActive(false);
            if (waitBall)
            {
                deleteBall(waitBall);
                waitBall = null;
            }
            successBall = (GameObject)arr[0];
            LogManager.Log("游戏成功", successBall);
            successBall.GetComponent<Rigidbody>().isKinematic = true;
            // Lifts the winning ball to y 7 over 1.5 seconds while the camera rises 8 units.
            successBall.transform.DOMove(new Vector3(0f, 7f, Game3DConfig.destPosZ), 1.5f);
            oldCameraPos = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z);
            Camera.main.transform.DOMove(getCameraDistancePos(8), 1f);
            descBall.SetActive(false);
            StartCoroutine(DelayCallNextLevel());
        }
    }

    /// <summary>
    /// Expects a float distance at index 0. It also overwrites oldCameraPos, which is where the
    /// level change later returns the camera.
    /// </summary>
    private void upCameraHandler(ArrayList arr)
    {
        float distance = (float)arr[0];
        Vector3 cameraDisPos = getCameraDistancePos(distance);
        oldCameraPos = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z);
        Camera.main.transform.DOMove(cameraDisPos, 0.5f);
    }

    /// <summary>
    /// Raises the camera by the given height along the line from the table through the camera,
    /// keeping the view direction. With the table at the origin, the camera at (0, 10, -10) and 8:
    /// zOffset = 8 * -10 / 10 = -8, giving (0, 18, -18). The camera must not be level with the
    /// table, or the division is by zero.
    /// </summary>
    private Vector3 getCameraDistancePos(float disatnce)
    {
        Vector3 dest = tableObject.transform.position;
        Vector3 from = Camera.main.transform.position;
        float height = disatnce;
        float desttoheight = from.y + height;
        float xOffset = height * (from.x - dest.x) / (from.y - dest.y);
        float zOffset = height * (from.z - dest.z) / (from.y - dest.y);
        float xest = from.x + xOffset;
        float zest = from.z + zOffset;
        return new Vector3(xest, desttoheight, zest);
    }

    /// <summary>
    /// Level change timeline with about 7.2 seconds of waits: drop the winner into the target, play
    /// the upgrade effect, bump and flip the table, advance the level, let balls fall and return
    /// the camera, then allow play again.
    /// </summary>
    IEnumerator DelayCallNextLevel()
    {
        yield return new WaitForSeconds(1.2f);
        Vector3 dest = new Vector3(0f, -1f, Game3DConfig.destPosZ);
        successBall.transform.DOMove(dest, 0.6f);
        AudioManager.PlayAudio(AudioId.BallLevelUp);
        yield return new WaitForSeconds(0.15f);
        destParticalObject.SetActive(true);
        destParticalObject.GetComponent<ParticleSystem>().Play();
        AllSDKManager.Vibrate();
        yield return new WaitForSeconds(0.6f);
        deleteBall(successBall);
        // Shadows are parented to the table so they follow its bump, then moved back and hidden
        // while the table turns.
        shadowContainer.transform.parent = tableObject.transform;
        tableObject.transform.DOMove(new Vector3(0, 2f, 0f), 0.2f);
        yield return new WaitForSeconds(0.15f);
        tableObject.transform.DOMove(new Vector3(0, 0, 0), 0.3f);
        ballFlyTop();
        AudioManager.PlayAudio(AudioId.Table);
        yield return new WaitForSeconds(0.5f);
        shadowContainer.transform.parent = transform;
        shadowContainer.SetActive(false);
        // Reads the quaternion z component: 0 for the upright table and nonzero after a half turn
        // about z, so each level change alternates between 0 and 180 degrees.
        int zValue = tableObject.transform.rotation.z == 0 ? 180 : 0;
        tableObject.transform.DORotate(new Vector3(0, 0, zValue), 0.5f, RotateMode.Fast);
        yield return new WaitForSeconds(0.6f);
        shadowContainer.SetActive(true);
        // The level is advanced and ball values raised before ballFlyDown returns the balls to
        // physics.
        gotoNextLevel();
        ballFlyDown();
        Camera.main.transform.DOMove(oldCameraPos, 1f);
        yield return new WaitForSeconds(3f);
        // Only from here are new balls and saves allowed again.
        Game3DModelLocator.Instance.isSuccess = false;
        BallSignalManager.Instance.ViewSignalManager.BallSetPanelStateSignal.Dispatch(true);
        BallModel.Instance.IsSuccess = false;
        BallModel.Instance.SavePrgress(++BallModel.Instance.Progress);

        // A wait ball kept from before is shown again; otherwise a new one is made.
        if (waitBall)
        {
            waitBall.SetActive(true);
        }
        else
        {
            createNewBall();
        }
        yield return new WaitForSeconds(1f);
        // Turned back on; the SaveTableData loop or the next success turns it off again.
        coverObject.SetActive(true);

    }

    /// <summary>
    /// Lifts each thrown ball to height 10 to 14 in 0.4 seconds and makes it kinematic so gravity
    /// does not act on it. The height uses integer arithmetic: Random.Range(0, 100) gives 0 to 99,
    /// and 5 * 99 / 100 is 4.
    /// </summary>
    private void ballFlyTop()
    {
        for (int i = 0; i < ballContainer.transform.childCount; i++)
        {
            GameObject go = ballContainer.transform.GetChild(i).gameObject;
            if (!go.GetComponent<BallControl>().isNewBall)
            {
                float height = 10 + 5 * UnityEngine.Random.Range(0, 100) / 100;
                go.transform.DOMove(new Vector3(go.transform.position.x, height, go.transform.position.z), 0.4f);
                go.GetComponent<Rigidbody>().isKinematic = true;
            }
        }
    }

    /// <summary>
    /// Returns thrown balls to physics; their kinematic state was never saved, because isSuccess
    /// blocks SetTableDatas during the level change.
    /// </summary>
    private void ballFlyDown()
    {
        for (int i = 0; i < ballContainer.transform.childCount; i++)
        {
            GameObject go = ballContainer.transform.GetChild(i).gameObject;
            if (!go.GetComponent<BallControl>().isNewBall)
            {
                go.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
    }



    /// <summary>
    /// Stores and sets the next level, reports it and shows the target ball with the new level.
    /// Normal balls below the new numberFrom are raised to it: with numberFrom 3, a ball of 2
    /// becomes 3 and a ball of 5 keeps 5 but has it set again.
    /// </summary>
    void gotoNextLevel()
    {
        BallModel.Instance.SaveCurrentNum(Game3DModelLocator.Instance.level + 1);
        Game3DModelLocator.Instance.setLevel(Game3DModelLocator.Instance.level + 1);
        AllSDKManager.BallLevelReport(Game3DModelLocator.Instance.level.ToString());
        descBall.SetActive(true);
        descBall.GetComponent<BallControl>().setValue(Game3DModelLocator.Instance.level, true);
        descBall.transform.parent = transform;
        for (int i = 0; i < ballContainer.transform.childCount; i++)
        {
            BallControl ballControl = ballContainer.transform.GetChild(i).gameObject.GetComponent<BallControl>();
            if (ballControl.ballType == BallType.normal)
            {
                if (ballControl.value < Game3DModelLocator.Instance.numberFrom)
                {
                    ballControl.setValue(Game3DModelLocator.Instance.numberFrom, false);
                }
                else
                {
                    ballControl.setValue(ballControl.value, false);
                }
            }
        }
    }

    /// <summary>
    /// Null input is ignored. The shadow is destroyed and any buff cleared before the ball is
    /// detached and destroyed. Detaching matters because Destroy only takes effect at the end of
    /// the frame: removing the ball from ballContainer at once lowers childCount, which the delete
    /// loops rely on.
    /// </summary>
    private void deleteBall(GameObject ball)
    {
        if (ball == null)
        {
            return;
        }
        BallControl ballControl = ball.GetComponent<BallControl>();
        if (ballControl.shadowObj)
        {
            Destroy(ballControl.shadowObj);
            ballControl.shadowObj = null;
        }
        if (ballControl.buffType != BallBuffType.empty)
        {
            ballControl.setBuff(BallBuffType.empty);
        }
        ball.transform.parent = null;
        Destroy(ball);

    }

    void Update()
    {

    }
}
