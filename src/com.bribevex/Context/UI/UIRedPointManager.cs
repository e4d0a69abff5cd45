/*
 * Keeps a tree of red-point flags keyed by int id and passes changes along it. InitRedPoint builds
 * the tree one edge at a time: a node's parent is fixed by its first registration and its children
 * come from later calls. SetRedPoint turns a node on by marking every ancestor on. It turns a node
 * off by recomputing each ancestor as on whenever any leaf below it is on. Queries read the stored
 * flag, and Clear resets the flags but keeps the tree.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using IFix;

namespace com.bribevex.Context.UI
{
    
public class UIRedPointManager : Singleton<UIRedPointManager>
{
        /// <summary>
        /// 红点数据
        /// </summary>
        private readonly Dictionary<int, RedPoint> RedPointsDictionary = new Dictionary<int, RedPoint>();

        /// <summary>
        /// 红点类
        /// </summary>
        class RedPoint
        {
            /// <summary>
            /// 上一级红点Id
            /// </summary>
            public int LastId;

            /// <summary>
            /// 当前红点Id
            /// </summary>
            public int SelfId;

            /// <summary>
            /// 当前红点状态
            /// </summary>
            public bool IsShow;

            /// <summary>
            /// 子物体集合
            /// </summary>
            public List<int> NodeIdList;
        }

        /// <summary>
        /// 设置红点状态
        /// </summary>
        /// <param name="id">红点Id</param>
        /// <param name="show">红点状态</param>
        public void SetRedPoint(RedPointNameDefine.RedPointNameType id, bool show)
        {
            SetRedPoint((int) id, show);
        }

        /// <summary>
        /// 设置红点状态
        /// </summary>
        /// <param name="id">红点Id</param>
        /// <param name="show">红点状态</param>
        public void SetRedPoint(int id, bool show)
        {
            // Unknown ids are logged and ignored; a call that leaves the flag unchanged returns
            // before any propagation.
            RedPointsDictionary.TryGetValue(id, out var point);
            if (point != null)
            {
                if (point.IsShow == show)
                {
                    return;
                }

                point.IsShow = show;

                if (show)
                {
                    // Turning on walks up the parent chain and sets each ancestor on without
                    // checking siblings.
                    SetRedPointShow(point.SelfId);
                }
                else
                {
                    // Turning off starts at the parent, because this node's flag is already
                    // stored; each ancestor is then recomputed from its leaves. Example: parent P
                    // has children A and B, both on; SetRedPoint(A, false) sets P to
                    // false-or-true, so P stays on.
                    SetRedPointFalse(point.LastId);
                }
            }
            else
            {
                LogManager.LogError($"找不到红点Id = {id}");
            }
        }

        /// <summary>
        /// 从底层红点向上清理所有红点
        /// </summary>
        /// <param name="id"></param>
        public void SetAllRedPointFalseFromSelfId(int id)
        {
            // Unknown ids are skipped silently; a node that is already off stops the descent here,
            // so the flags below it stay as they are.
            RedPointsDictionary.TryGetValue(id, out var point);
            if (point != null)
            {
                if (!point.IsShow) return;

                point.IsShow = false;

                // 子物体再次向下传递数据
                for (int i = 0; i < point.NodeIdList.Count; i++)
                {
                    // Each child's own call recomputes this node from its children, so this node's
                    // flag is settled once the last child is cleared.
                    SetAllRedPointFalseFromSelfId(point.NodeIdList[i]);
                }
                SetRedPointFalse(point.LastId);
            }
        }

        /// <summary>
        /// 初始化红点数据
        /// </summary>
        /// <param name="id">红点Id</param>
        /// <param name="nodeId">子节点Id</param>
        /// <param name="lastNode">父节点Id</param>
        public void InitRedPoint(int id, int nodeId, int lastNode)
        {
            // For an id already registered, the parent passed in is ignored; only a new child id
            // is appended, with no duplicates.
            RedPointsDictionary.TryGetValue(id, out var point);

            if (point != null)
            {
                //如果子物体存在
                if (nodeId > 0 && !point.NodeIdList.Contains(nodeId))
                {
                    point.NodeIdList.Add(nodeId);
                }
            }
            else
            {
                var redPoint = new RedPoint
                {
                    LastId = lastNode,
                    SelfId = id,
                    IsShow = false,
                    NodeIdList = new List<int>()
                };
                // Ids of zero or below mean no child. A child listed here gets no link back to
                // this node, so it needs its own InitRedPoint call naming this id as its parent.
                if (nodeId > 0)
                    redPoint.NodeIdList.Add(nodeId);
                RedPointsDictionary.Add(id, redPoint);
            }
        }

        /// <summary>
        /// 清理红点数据
        /// </summary>
        public void Clear()
        {
            // Only the flags are reset; parents and child lists remain, so the tree need not be
            // rebuilt.
            foreach (var item in RedPointsDictionary)
            {
                item.Value.IsShow = false;
            }
        }

        /// <summary>
        /// 红点向上传递数据
        /// </summary>
        /// <param name="selfId">红点Id</param>
        private void SetRedPointShow(int selfId)
        {
            RedPointsDictionary.TryGetValue(selfId, out var point);

            if (point != null)
            {
                point.IsShow = true;
                // Ids of zero or below end the upward walk. The chain must end there or at an
                // unknown id, because a cycle would recurse without end.
                if (point.LastId > 0)
                {
                    SetRedPointShow(point.LastId);
                }
            }
            else
            {
                LogManager.LogError($"找不到红点Id = {selfId}");
            }
        }

        /// <summary>
        /// 红点向上传递数据
        /// </summary>
        /// <param name="selfId">红点Id</param>
        private void SetRedPointFalse(int selfId)
        {
            // Unlike the turn-on walk, an unknown id here ends the walk silently.
            RedPointsDictionary.TryGetValue(selfId, out var point);

            if (point != null)
            {
                // The node's stored flag is replaced by its subtree's computed state, so a parent
                // stays on only while a leaf below it is lit.
                point.IsShow = GetRedPointStateById(point.SelfId);
                // 如果上一级节点未设置false，就继续向上传递数据
                if (point.LastId > 0)
                {
                    SetRedPointFalse(point.LastId);
                }
            }
        }

        /// <summary>
        /// 通过当前节点状态，获得自己的下一级节点
        /// </summary>
        private bool GetRedPointStateById(int id)
        {
            // A leaf reports its stored flag. A node with children ignores its own flag and
            // returns true as soon as any descendant leaf is on, otherwise false; unknown ids also
            // give false.
            RedPointsDictionary.TryGetValue(id, out var point);

            if (point != null)
            {
                // 如果此节点没有子物体
                if (point.NodeIdList.Count <= 0)
                    // 返回本节点状态
                    return point.IsShow;

                // 如果此节点有子物体，那么需要得到所有下一节点的状态

                for (int i = 0; i < point.NodeIdList.Count; i++)
                {
                    // 每个子节点继续向下查询
                    if (GetRedPointStateById(point.NodeIdList[i])) return true;
                }
            }

            // 没有找到红点或者子节点有任意一个相应状态，返回false
            else
                return false;

            return false;
        }

        /// <summary>
        /// 输入红点Id，获得该红点是否有显示
        /// </summary>
        /// <param name="selfId"></param>
        /// <returns></returns>
        public bool GetShowOrHideRedPointByRedId(RedPointNameDefine.RedPointNameType selfId)
        {
            return GetShowOrHideRedPointByRedId((int)selfId);
        }
        
        /// <summary>
        /// 输入红点Id，获得该红点是否有显示
        /// </summary>
        /// <param name="selfId"></param>
        /// <returns></returns>
        public bool GetShowOrHideRedPointByRedId(int selfId)
        {
            RedPointsDictionary.TryGetValue(selfId, out var point);
            if (point == null)
            {
                LogManager.LogError($"找不到红点Id = {selfId}");
                return false;
            }
            
            // Reads the stored flag without recomputing it from the children.
            return point.IsShow; //如果这个红点显示了，那就说明有
        }
        
        /// <summary>
        /// 找到红点为true的id
        /// </summary>
        /// <param name="selfId"></param>
        public void CheckRedPointIsTrueId(int selfId)
        {
            // Debug aid: logs every lit id in the subtree at error level, depth first, with a
            // parent before its children.
            RedPointsDictionary.TryGetValue(selfId, out var point);
            if (point == null)
            {
                LogManager.LogError($"找不到红点Id = {selfId}");
                return;
            }

            if (point.IsShow)
            {
                LogManager.LogError($"显示true的Id = {selfId}");
            }

            for (int i = 0; i < point.NodeIdList.Count; i++)
            {
                CheckRedPointIsTrueId(point.NodeIdList[i]);
            }
        }
    }
    }
