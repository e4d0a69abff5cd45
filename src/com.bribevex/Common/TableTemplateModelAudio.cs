namespace com.bribevex.Common
{
    // Table: model_audio. Only its nested AudioType is used (the animation table's audio column).
    public class TableTemplateModelAudio : TableTemplateBase
    {
        public enum AudioType
        {
            Idle,
            Hit,
            Die,
        }

        public TableTemplateModelAudio(int lineIndex)
            : base(lineIndex)
        {
        }
    }
}
