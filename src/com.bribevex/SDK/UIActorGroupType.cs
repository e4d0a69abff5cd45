namespace com.bribevex.SDK
{
    /// <summary>
    /// 界面动效播放组类型(TweenGroup按它分组), Max为类型个数
    /// </summary>
    public enum UIActorGroupType
    {
        Default,
        Max,
    }
}
