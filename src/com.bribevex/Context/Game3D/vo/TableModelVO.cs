/*
 * Plain data for a table: the id that resetTableModel matches on and its prefab path, both set by
 * the constructor.
 */
using UnityEngine;


namespace com.bribevex.Context.Game3D.vo
{
    public class TableModelVO
    {
        /// <summary>
        /// 桌面ID
        /// </summary>
        public int ID;

        /// <summary>
        /// 桌面预设路径
        /// </summary>
        public string PrefabPath;

        public TableModelVO(int theid, string thepath)
        {
            this.ID = theid;
            this.PrefabPath = thepath;

        }
    }
}
