/*
 * Base for objects keyed by an id fixed at construction: Tick and FixedTick do nothing unless
 * overridden, and Destroy only raises IsNeedDestroy, so ObjectManager removes the object on its
 * next Tick.
 */
namespace com.bribevex.Common
{
    // 带唯一 Guid 的对象, 由 ObjectManager<T> 推动和回收 (IsNeedDestroy 为 true 时回收)
    public abstract class GuidObject : IObject
    {
        protected GuidObject(ulong guid)
        {
            Guid = guid;
        }

        public ulong Guid { get; private set; }

        public bool IsNeedDestroy { get; set; }

        public virtual void Tick(float deltaTimeInSecond)
        {
        }

        public virtual void FixedTick(float deltaTimeInSecond)
        {
        }

        public virtual void Destroy()
        {
            IsNeedDestroy = true;
        }

        public override string ToString()
        {
            return GetType().Name + "(" + Guid + ")";
        }
    }
}
