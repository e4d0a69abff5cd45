/*
 * Decides whether an audio id may play, using its table row's type and the mute state, and logs
 * plays and stops instead of producing sound. A type muted through SetMute stays muted until
 * SetMute unmutes it. Short sounds are also silenced whenever the saved sound-effect switch is
 * off.
 */
using System.Collections.Generic;
using com.bribevex.Common;

namespace com.bribevex.SDK.Audio
{
    /// <summary>
    /// 音频管理: 按音效表的类型播放音频, 按类型静音/停止, 短音效跟随系统设置的音效开关
    /// (设备没有声音输出, 播放与停止只记入日志)
    /// </summary>
    public class AudioManager
    {
        public enum AudioSetType
        {
            Short, // 短音效
            Long,  // 背景音乐等长音频
        }

        /// <summary>
        /// Holds the table's audio type values; PlayAudio maps Long to AudioSetType.Long and every
        /// other value to Short.
        /// </summary>
        public class AudioTypeSource
        {
            public enum AudioType
            {
                Short,
                Long,
            }
        }

        private readonly HashSet<AudioSetType> _muted = new HashSet<AudioSetType>();

        private bool IsMute(AudioSetType type)
        {
            return _muted.Contains(type) || (type == AudioSetType.Short && !ManagerMediator.GameRecord.System.IsSoundEffectOn);
        }

        public void SetMute(AudioSetType type, bool isMute)
        {
            if (isMute)
            {
                _muted.Add(type);
                // Muting also stops what is playing of that type at once.
                StopAudio(type);
            }
            else
            {
                _muted.Remove(type);
            }
        }

        public void PlayAudio(AudioId audioId)
        {
            var table = ManagerMediator.DataManager.GetTableData<TableTemplateAudio>((int)audioId);
            // An id with no table row falls back to Short, so it is also governed by the
            // sound-effect switch.
            var type = table != null && table.AudioType == AudioTypeSource.AudioType.Long ? AudioSetType.Long : AudioSetType.Short;
            if (!IsMute(type))
            {
                LogManager.Log("PlayAudio ", audioId);
            }
        }

        public void StopAudio(AudioSetType type)
        {
            LogManager.Log("StopAudio ", type);
        }
    }
}
