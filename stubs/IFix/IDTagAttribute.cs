// Stand-in for Tencent InjectFix's IFix.Core.IDTagAttribute (IFix library): tags a method with a patch id; nothing reads it at run time.
using System;

namespace IFix.Core
{
    public class IDTagAttribute : Attribute
    {
        public IDTagAttribute(int id) { }
    }
}
