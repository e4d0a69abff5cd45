/*
 * Per-ball behaviour for the 3D board. reset and setValue prepare a ball's value, scale,
 * skin-dependent texture or colour, and label. Update keeps the shadow under the ball and, for the
 * waiting ball only, turns an upward mouse drag into a normalised throw vector sent as "castball".
 * OnCollisionEnter chooses between the bomb, rainbow and equal-value cases. Combine removes one
 * ball, raises the other, reports both buffs via "removeball", adds a power-of-two score, and
 * raises "gamesuccess" once the level value is reached.
 */
using System.Collections;
using com.bribevex.Common;
using com.bribevex.Context.Game.Ball;
using com.bribevex.Context.Game3D.constants;
using com.bribevex.Context.Game3D.responder;
using com.bribevex.Context.Game3D.vo;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game3D
{
    /// <summary>
    /// 小球: 数值、外观、buff和影子; 待发射的球把玩家的拖拽变成投掷力; 两球相碰时合并或爆炸
    /// </summary>
    public class BallControl : MonoBehaviour
    {
        /// <summary>
        /// Merge rank: normal balls merge only at equal values, and each merge adds one.
        /// </summary>
        public int value;
        public BallType ballType = BallType.normal;
        public BallBuffType buffType = BallBuffType.empty;
        //待发射的球
        public bool isNewBall;
        //目的球
        public bool IsDescBall;
        //刚投出, 第一次碰撞时播放撞击声
        public bool haveColid;
        public bool isMoving;
        /// <summary>
        /// Its x and z follow the ball every frame, while its own height stays fixed.
        /// </summary>
        public GameObject shadowObj;

        //已被合并或已爆炸, 不再参与碰撞
        private bool _isRemoved;
        /// <summary>
        /// Drag state for the waiting ball: whether a press began while it was waiting, and that
        /// press's screen position.
        /// </summary>
        private bool _isDragging;
        private Vector3 _dragStart;

        /// <summary>
        /// Returns the ball to a fresh waiting state. The value becomes 0, the type normal, the
        /// ball is marked new, every flag is cleared and the buff is emptied. The scale and shadow
        /// are left as they are.
        /// </summary>
        public void reset()
        {
            value = 0;
            ballType = BallType.normal;
            isNewBall = true;
            IsDescBall = haveColid = isMoving = _isRemoved = false;
            setBuff(BallBuffType.empty);
        }

        /// <summary>
        /// 设置数值: 大小、颜色/贴图和数字; isImmediately为false时大小渐变
        /// </summary>
        public void setValue(int num, bool isImmediately)
        {
            value = num;
            // Value 1 takes the first scale entry. Lower or higher values clamp to the ends of the
            // table; for example, with 12 scales, value 20 uses index 11.
            Vector3 scale = Vector3.one * Game3DConfig.ballScales[Mathf.Clamp(num - 1, 0, Game3DConfig.ballScales.Length - 1)];
            if (isImmediately)
            {
                transform.localScale = scale;
            }
            else
            {
                transform.DOScale(scale, 0.2f);
            }

            Renderer ballRenderer = GetComponent<Renderer>();
            if (ballRenderer != null && ballRenderer.material != null)
            {
                // Model skins get a texture and other skins get a tint. Both index by value modulo
                // the table length, so large values wrap around.
                if (Game3DModelLocator.Instance.currentBallSkin.Type == BallSkinVO.TYPE_MODEL)
                {
                    ballRenderer.material.mainTexture = Game3DConfig.ballTextures[num % Game3DConfig.ballTextures.Length];
                }
                else
                {
                    ballRenderer.material.color = Game3DConfig.colors[num % Game3DConfig.colors.Length];
                }
            }

            // Also searches inactive children, so a hidden label is still updated.
            Text label = GetComponentInChildren<Text>(true);
            if (label != null)
            {
                label.text = Game3DModelLocator.Instance.getNameByValue(num);
            }
        }

        public void setBuff(BallBuffType type)
        {
            buffType = type;
        }

        public void setShadowObj(GameObject shadow)
        {
            shadowObj = shadow;
        }

        void Update()
        {
            // Unity's object test skips a missing or destroyed shadow.
            if (shadowObj)
            {
                shadowObj.transform.position = new Vector3(transform.position.x, shadowObj.transform.position.y, transform.position.z);
            }

            //只有待发射的球响应拖拽: 向前(屏幕向上)滑动投出, 滑动距离占屏幕的比例即投掷方向和力度
            if (!isNewBall || gameObject != Game3DModelLocator.Instance.waitBall)
            {
                return;
            }
            if (Input.GetMouseButtonDown(0))
            {
                _isDragging = true;
                // A press anywhere on the screen starts the drag; there is no hit test on the
                // ball.
                _dragStart = Input.mousePosition;
            }
            else if (Input.GetMouseButtonUp(0) && _isDragging)
            {
                _isDragging = false;
                // Example: dragging 100 px right and 400 px up on a 1000x2000 screen sends (0.1,
                // 0, 0.2). Flat or downward drags send nothing.
                Vector3 drag = Input.mousePosition - _dragStart;
                if (drag.y > 0)
                {
                    ArrayList arr = new ArrayList();
                    arr.Add(new Vector3(drag.x / Screen.width, 0f, drag.y / Screen.height));
                    NResponder.Instance.dispatchEvent("castball", arr);
                }
            }
        }

        void OnCollisionEnter(Collision collision)
        {
            BallControl other = collision.gameObject.GetComponent<BallControl>();
            // Contacts with non-balls, with removed balls or with the target ball are ignored
            // entirely.
            if (other == null || _isRemoved || other._isRemoved || IsDescBall || other.IsDescBall)
            {
                return;
            }
            if (haveColid)
            {
                // Cleared on the first ball contact, so later contacts stay silent.
                haveColid = false;
                ManagerMediator.AudioManager.PlayAudio(AudioId.Collide);
            }

            //炸弹球和彩虹球的碰撞由它们自己处理
            if (ballType == BallType.bomb)
            {
                // A bomb flagged isNewBall does nothing here. Otherwise it marks itself removed
                // and passes itself, the ball it hit and its buff to the "playbombball" handler.
                if (!isNewBall)
                {
                    _isRemoved = true;
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Boom);
                    ArrayList arr = new ArrayList();
                    arr.Add(gameObject);
                    arr.Add(other.gameObject);
                    arr.Add(buffType);
                    NResponder.Instance.dispatchEvent("playbombball", arr);
                }
            }
            else if (ballType == BallType.color)
            {
                if (other.ballType == BallType.normal)
                {
                    // A rainbow ball merges with any normal ball whatever its value. The rainbow
                    // ball is removed, and the other ball goes up by one.
                    Combine(this, other);
                }
            }
            else if (other.ballType == BallType.normal && other.value == value)
            {
                //待发射的球不会被合并掉, 它留下升级
                if (isNewBall)
                {
                    // Only this side's flag is checked. For example, a new 3 hitting a resting 3
                    // removes the resting ball and leaves the new one at 4.
                    Combine(other, this);
                }
                else
                {
                    // When neither ball is new, whichever callback runs first removes its own
                    // ball, and the other callback then exits on the removed flag.
                    Combine(this, other);
                }
            }
        }

        /// <summary>
        /// 合并: removed消失, target数值加一; 两球的buff都兑现; 达到目的球数值时过关
        /// </summary>
        private static void Combine(BallControl removed, BallControl target)
        {
            removed._isRemoved = true;
            // Read before it is cleared, so both buffs travel in the event even though the target
            // now carries none.
            BallBuffType targetBuff = target.buffType;
            target.setBuff(BallBuffType.empty);
            target.setValue(target.value + 1, false);
            ManagerMediator.AudioManager.PlayAudio(AudioId.Combine);

            ArrayList arr = new ArrayList();
            arr.Add(removed.gameObject);
            // Payload order: the removed ball, the target's position, the removed ball's buff,
            // then the target's previous buff.
            arr.Add(target.transform.position);
            arr.Add(removed.buffType);
            arr.Add(targetBuff);
            NResponder.Instance.dispatchEvent("removeball", arr);

            // The score is 2 raised to the new value, with the shift capped at 30 to stay within
            // int. Merging two 3s into a 4 adds 16.
            BallModel.Instance.SaveScore(1 << Mathf.Min(target.value, 30));

            // Checked on every merge, so each further merge at or above the level raises
            // "gamesuccess" again with the target ball.
            if (target.value >= Game3DModelLocator.Instance.level)
            {
                ArrayList successArr = new ArrayList();
                successArr.Add(target.gameObject);
                NResponder.Instance.dispatchEvent("gamesuccess", successArr);
            }
        }
    }
}
