/*
 * Row type for sprites that also builds a static name index in two phases: each imported row
 * queues itself in PostImportData, and CalcSpriteIndex later moves the queued rows into
 * SpriteIndex and empties the queue.
 */
using System.Collections.Generic;

namespace com.bribevex.Common
{
    // Table: sprite. Id = (int)SpriteId; AtlasResourcePath e.g. "Textures/atlas/base/atlas_static.spriteatlas".
    public class TableTemplateSprite : TableTemplateBase
    {
        public string SpriteName;
        public string AtlasResourcePath;

        // Sprite name -> row, built by CalcSpriteIndex after the tables are imported.
        public static readonly Dictionary<string, TableTemplateSprite> SpriteIndex = new Dictionary<string, TableTemplateSprite>();
        private static readonly List<TableTemplateSprite> s_Imported = new List<TableTemplateSprite>();

        public TableTemplateSprite(int lineIndex)
            : base(lineIndex)
        {
        }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref SpriteName);
            s.Parse(LineIndex, ref AtlasResourcePath);
        }

        public override void PostImportData()
        {
            s_Imported.Add(this);
        }

        public static void CalcSpriteIndex()
        {
            foreach (var row in s_Imported)
            {
                // Indexer assignment lets a later row with the same SpriteName replace an earlier
                // one, and a reimport overwrites entries without clearing old names.
                SpriteIndex[row.SpriteName] = row;
            }
            s_Imported.Clear();
        }
    }
}
