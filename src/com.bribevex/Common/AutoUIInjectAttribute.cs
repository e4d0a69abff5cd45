/*
 * Attribute that carries the child paths, or the self flag, for one injected field.
 */
using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 标在界面的公有字段上, AutoUIInjectFactory按路径找到子节点注入: 不给路径时用字段名作路径, isSelf时注入节点自身;
    /// ("名字?", start, count)注入数组, ?依次换成start..start+count-1
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AutoUIInjectAttribute : Attribute
    {
        public string[] Paths { get; private set; }

        public bool IsSelf { get; private set; }

        /// <param name="isRecursive">子节点可以在更深的层级里(注入时按路径查找, 不另做处理)</param>
        public AutoUIInjectAttribute(bool isSelf = false, bool isRecursive = false)
        {
            // This constructor sets only IsSelf, so Paths stays null.
            IsSelf = isSelf;
        }

        public AutoUIInjectAttribute(string path)
        {
            Paths = new[] { path };
        }

        public AutoUIInjectAttribute(string path, int start, int count)
        {
            // Every "?" in the path is replaced, so ("Item?", 1, 3) gives Item1, Item2 and Item3,
            // and a count of 0 gives an empty array.
            Paths = new string[count];
            for (int i = 0; i < count; i++)
            {
                Paths[i] = path.Replace("?", (start + i).ToString());
            }
        }
    }
}
