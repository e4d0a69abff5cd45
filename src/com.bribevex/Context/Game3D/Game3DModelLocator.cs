/*
 * Holds the 3D ball game's shared state and rules: the level and the range of numbers new balls
 * can get, the unit names used to label values, the current ball skin and table, and a combo
 * counter for quick merges. initData must run first, because it fills unitList and seeds the level
 * and the combo clock. Changes of skin, table and combo are announced as named events through
 * NResponder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.bribevex.Common;
using com.bribevex.Context.Game3D.constants;
using UnityEngine;


using Random=UnityEngine.Random;
using com.bribevex.Context.Game.Ball;
using com.bribevex.Context.Game3D.vo;
using com.bribevex.Context.Game3D.responder;
using com.bribevex.Context.Game3D.controller;
using com.bribevex.Context.Game.Role;
using com.bribevex.SDK;



namespace com.bribevex.Context.Game3D
{
    public class Game3DModelLocator : Singleton<Game3DModelLocator>
    {
        /// <summary>
        /// 关卡/难度 值越大获得的数字越大
        /// </summary>
        public int level;

   
        


        /// <summary>
        /// 起始数字范围
        /// </summary>
        public int numberFrom;

         /// <summary>
        /// 结束数字范围
        /// </summary>
        public int numberTo;


        public void initData()
        {
            // The unit list is built only once per instance, from one of two base lists chosen by
            // the app version check; later calls keep it, along with anything getNameByValue has
            // appended.
            if (unitList == null) {
                unitList = new List<string>();
                if (ConfigManager.AppInfoConfig.IsAndroidNextVersion())
                {

                    foreach (var unitBase in Game3DConfig.unitListBaseBanshu)
                    {
                        unitList.Add(unitBase);
                    }
                }
                else {
                    foreach (var unitBase in Game3DConfig.unitListBase)
                    {
                        unitList.Add(unitBase);
                    }
                }             
            }

            // A saved current number above LevelFrom sets the level from that number. Otherwise
            // the level starts at LevelFrom with numbers from 1 to LevelFrom minus 2, one higher
            // than setLevel's upper bound of level minus 3.
            if (Singleton<BallModel>.Instance.CurrentNum > Game3DConfig.LevelFrom)
            {
                this.setLevel(Singleton<BallModel>.Instance.CurrentNum);
            }
            else
            {
                this.level = Game3DConfig.LevelFrom;
                this.numberFrom = 1;
                this.numberTo = (this.level) - 2;
            }
 
            // Starts the combo clock, so the first addOneClick measures from initialisation.
            this.clickTime = System.DateTime.Now;
        }




   

      






        public bool isSuccess;

        /// <summary>
        /// 新小球的颜色
        /// </summary>
        public Color newBallColor;

        /// <summary>
        /// 待发射的小球 场景实例
        /// </summary>
        public GameObject waitBall;




        /// <summary>
        /// 单位列表
        /// </summary>
        public List<string> unitList;

        public void resetBallSkin(int ballskinid, bool isinit = false)
        {
            // An out-of-range id falls back to skin 0, and that value is what gets stored as the
            // selected ball.
            if (ballskinid < 0 || ballskinid >= Game3DConfig.ballSkins.Length) ballskinid = 0;
            Singleton<BallModel>.Instance.SelectBall = ballskinid;


            // Picks the skin whose ID matches; if none matches, currentBallSkin keeps its previous
            // value.
            foreach (BallSkinVO item in Game3DConfig.ballSkins)
            {
                if (item.ID == Singleton<BallModel>.Instance.SelectBall)
                {
                    currentBallSkin = item;
                    if (currentBallSkin.Type == BallSkinVO.TYPE_MODEL)
                    {
                        Game3DConfig.LoadBallTextures(currentBallSkin.TexturePath);
                    }
                    break;
                }
            }
           



            // During initialisation the skin is set up without sending the updateskin event.
            if (isinit) return;

            Singleton<NResponder>.Instance.dispatchEvent("updateskin", new ArrayList());
        }

        /// <summary>
        /// 当前皮肤的信息
        /// </summary>
        public BallSkinVO currentBallSkin;


        public void resetTableModel(int tableid) {
            // Uses the same fallback to table 0 as skins do, and choosing the table that is
            // already current returns without sending an event.
            if (tableid < 0 || tableid >= Game3DConfig.tableModels.Length) tableid = 0;
            if (this.currentTableModel != null && tableid == this.currentTableModel.ID) return;

            foreach (TableModelVO item in Game3DConfig.tableModels) {
                if (item.ID == tableid) {
                    this.currentTableModel = item;
                    break;
                }
            }
            ArrayList arr = new ArrayList();
            arr.Add(tableid);
            Singleton<NResponder>.Instance.dispatchEvent("updatetable", arr);

        }

        /// <summary>
        /// 当前桌面模型信息
        /// </summary>
        public TableModelVO currentTableModel;

        /// <summary>
        /// Builds a label from the value's last digit, looked up in numberList, followed by the
        /// unit at index value div 10; for 23 that is numberList[3] plus unitList[2]. When the
        /// index is past the end, the loop list is appended to the shared unitList until it is long
        /// enough, and the list stays grown. The results 1K and 2K are replaced by 1024 and 2048.
        /// </summary>
        public string getNameByValue(int value)
        {
            int num = value % 10;
            string qian = Game3DConfig.numberList[num];

            int mei = (value - num) / 10;

            var loopList = ConfigManager.AppInfoConfig.IsAndroidNextVersion() ? Game3DConfig.loopListBaseBanshu : Game3DConfig.loopListBase;
            while (mei >= Game3DModelLocator.Instance.unitList.Count)
            {
                foreach (string item in loopList)
                {
                    Game3DModelLocator.Instance.unitList.Add(item);
                }
            }

            
            string unitname = Game3DModelLocator.Instance.unitList[mei];
            string result = qian + unitname;
            if (result == "1K") {
                result = "1024";
            } else if(result.Equals("2K")){
                result = "2048";
            }
            return result;
        }


        /// <summary>
        /// 得到一个随机的新值
        /// </summary>
        /// <returns></returns>
        public int getNewValue()
        {
            // Random.Range with ints excludes its upper bound, so adding 1 makes numberTo
            // reachable; with numberFrom 3 and numberTo 9 the result is 3 to 9.
            return Random.Range(this.numberFrom, this.numberTo+1);
            
        }


        /// <summary>
        /// 设置关卡
        /// </summary>
        /// <param name="value"></param>
        public void setLevel(int value)
        {
            
            this.level = value;
            // Numbers span from level minus 9, floored at 1, up to level minus 3: level 12 gives 3
            // to 9, and level 5 gives 1 to 2.
            int from = this.level - 9;
            if (from < 1) from = 1;
            this.numberFrom = from;
            this.numberTo = (this.level) - 3;
        }

        public Vector3 getWaitBallPos(GameObject thewaitBall)
        {

            // Lifts the ball by half its local height above 0.1, so a scale y of 1 gives (0, 0.6,
            // -4.2).
            return new Vector3(0, 0.1f + thewaitBall.transform.localScale.y / 2, -4.2f);
        }

        //记录时间：连击计算，用到上一次合并的时间
        private DateTime clickTime;
        //连击次数
        public int ClickCount = 0;


        //连击计算
        public void addOneClick() {

            DateTime newTime = DateTime.Now;
            TimeSpan elapsed = newTime.Subtract(this.clickTime).Duration();
            this.clickTime = newTime;

            // Merges less than 150 ms apart extend the combo; a slower one restarts it at 1 and
            // returns without buffs or display.
            if (elapsed.TotalMilliseconds < 150)
            {
                this.ClickCount++;
            }
            else 
            {
                this.ClickCount = 1;
                return;
            }

            ArrayList arr;

            // A combo of 2 sends a star buff of 1, a combo of 3 sends 2, and 4 or more sends 3.
            switch (ClickCount)
            {
                case 2:
                    arr = new ArrayList();
                    arr.Add(BallBuffType.star);
                    arr.Add(1);
                    Singleton<NResponder>.Instance.dispatchEvent("addbuff", arr);
                    arr = null;
                    break;
                case 3:
                    arr = new ArrayList();
                    arr.Add(BallBuffType.star);
                    arr.Add(2);
                    Singleton<NResponder>.Instance.dispatchEvent("addbuff", arr);
                    arr = null;
                    break;
                case 1:
                    break;
                default:
                    arr = new ArrayList();
                    arr.Add(BallBuffType.star);
                    arr.Add(3);
                    Singleton<NResponder>.Instance.dispatchEvent("addbuff", arr);
                    arr = null;
                    break;
            }


            LogManager.Log("连击：" + ClickCount);
            // Only combos of 2 or more are shown, and the count is passed to the signal.
            if (ClickCount < 2) return;
            
            //连击显示效果
            Singleton<BallSignalManager>.Instance.ShowDoubleClickSignal.Dispatch(ClickCount);
        }

        /// <summary>
        /// 是否是炸弹
        /// </summary>
        /// <param name="ballcount"></param>
        /// <returns></returns>
        public bool isBomb(int ballcount)
        {
            // Always false, and the ball count is not used.
            return false;
        }
    }
}
