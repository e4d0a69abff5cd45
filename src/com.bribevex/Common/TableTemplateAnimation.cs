/*
 * Row type for the animation table. After the base fields it reads an animation name string, a
 * model-audio type and a stop flag, in that column order. The same name string serves as both
 * EnumString and Comment.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// Table: Animation.xls
    /// </summary>
    public class TableTemplateAnimation : TableTemplateBase, ITableTemplateEnum
    {
        /// <summary>
        /// The flag is stored as an int; any nonzero value counts as true.
        /// </summary>
        public bool StopPlayWhenAnimationStop { get { return _stopPlayWhenAnimationStop != 0; } }
        public TableTemplateAnimation(int lineIndex)
            : base(lineIndex)
        {

        }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref _animationString);
            // The enum's invalid value from TypeUtils is passed as the extra argument.
            s.Parse(LineIndex, ref AudioType, TypeUtils.GetEnumInvalid<TableTemplateModelAudio.AudioType>());
            s.Parse(LineIndex, ref _stopPlayWhenAnimationStop);
        }
        public string EnumString
        {
            get
            {
                return _animationString;
            }
        }
        public string Comment
        {
            get
            {
                return _animationString;
            }
        }
        private string _animationString;
        public TableTemplateModelAudio.AudioType AudioType;
        private int _stopPlayWhenAnimationStop;
    }
}
