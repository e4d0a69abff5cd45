/*
 * Fills a UI object's public fields from a Transform hierarchy by reflection, driven by
 * AutoUIInjectAttribute on each field. The public GetUIInject wraps the work in a Monitoring
 * stopwatch. The private overload then walks the fields, sending arrays to SetArrayFiledWithNames
 * and single values to SetFiledWithName. Both find a child Transform by path and choose one of
 * three routes by field type: AutoInjectUI through TouchAutoInjectUI, Unity objects through
 * GetAutoInjectObject, and IUIElementView instances. Those instances are constructed, injected
 * recursively through AutoInjectElementViewClass, and then have their OnRegister method run, with
 * the same click delegate passed down at every level.
 */
using System;
using System.Reflection;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Common
{
    /// <summary>
    /// 自动注入工具类
    /// </summary>
    public class AutoUIInjectFactory : Singleton<AutoUIInjectFactory>
    {
        /// <summary>
        /// GetUIInject接口使用的方法名字
        /// 当加载AutoUIInjectAttribute表示构建对象完成之后需要调用的函数
        /// </summary>
        private const string RegisterMethodName = "OnRegister";

        /// <summary>
        /// 外部的接口 传入一个已经构建好节点的对象
        /// </summary>
        /// <param name="autoInjectUI">你想要构建的容器对象,自带根节点Transform和点击回调</param>
        public void GetUIInject(IAutoInjectUI autoInjectUI)
        {
            // The stopwatch brackets the whole recursive injection, including nested element views
            // and their OnRegister calls.
            Singleton<LogManager>.Instance.StartWatch(LogManager.StopWatchType.Monitoring);
            // The object supplies its own root Transform and click handler, so callers only need
            // an already built IAutoInjectUI.
            GetUIInject(autoInjectUI.Transform, autoInjectUI, autoInjectUI.OnClick);
            Singleton<LogManager>.Instance.StopWatch(LogManager.StopWatchType.Monitoring);
        }

        /// <summary>
        /// 内部使用的接口
        /// </summary>
        /// <param name="uiTransform">该容器所指向的节点UiTransform</param>
        /// <param name="uiClassObject">你想要构建的容器对象</param>
        /// <param name="onClickDelegate"></param>
        private void GetUIInject(Transform uiTransform, object uiClassObject, EventTriggerListener.PointerDelegate onClickDelegate)
        {
            // Only public instance fields are scanned, so a private or static field carrying the
            // attribute is never filled.
            FieldInfo[] fieldInfos = uiClassObject.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
            for (int i = 0; i < fieldInfos.Length; i++)
            {
                if (!fieldInfos[i].IsDefined(typeof(AutoUIInjectAttribute), true))
                {
                    continue;
                }

                // Only the first attribute instance is used if several are applied to one field.
                AutoUIInjectAttribute[] customAttributes = fieldInfos[i].GetCustomAttributes(typeof(AutoUIInjectAttribute), true) as AutoUIInjectAttribute[];
                if (customAttributes == null || customAttributes.Length == 0 || customAttributes[0] == null)
                {
                    continue;
                }

                // Arrays are handled before the path is chosen, so IsSelf has no effect on array
                // fields and every element needs an explicit entry in Paths.
                if (fieldInfos[i].FieldType.IsArray)
                {
                    SetArrayFiledWithNames(fieldInfos[i], uiTransform, uiClassObject, customAttributes[0].Paths, onClickDelegate);
                }
                else
                {
                    // With no Paths or an empty first path the field name is used, e.g. a field
                    // closeButton with no paths is looked up as the child closeButton; paths after
                    // the first are ignored here.
                    string path = customAttributes[0].Paths != null && 0 != customAttributes[0].Paths.Length && !string.IsNullOrEmpty(customAttributes[0].Paths[0]) ? customAttributes[0].Paths[0] : fieldInfos[i].Name;
                    SetFiledWithName(fieldInfos[i], uiTransform, uiClassObject, customAttributes[0].IsSelf, path, onClickDelegate);
                }
            }
        }

        private void SetFiledWithName(FieldInfo field, Transform transform, object filedObject, bool isSelf, string name, EventTriggerListener.PointerDelegate onClickDelegate)
        {
            // IsSelf binds the field to the root node itself, so the path is not used at all.
            var trans = isSelf ? transform : transform.Find(name);

            // A missing child is logged and the field keeps whatever value it had before.
            if (null == trans)
            {
                LogManager.LogError("字段名 ", field.Name, " 该UI部件没有标注特性," + "在节点", transform.name, "下没有找到该UI部件," + "路径", transform.name, "/", name);
                return;
            }

            // AutoInjectUI is tested first, so a type that would also match a later branch takes
            // this one.
            if (typeof(AutoInjectUI).IsAssignableFrom(field.FieldType))
            {
                field.SetValue(filedObject, AutoInjectUI.TouchAutoInjectUI(trans.gameObject, field.FieldType));
            }
            else if (field.FieldType.IsSubclassOf(typeof(MonoBehaviour)) || field.FieldType.IsSubclassOf(typeof(UnityEngine.Object)))
            {
                // GameObject, Sprite and component types all pass this test and are resolved by
                // GetAutoInjectObject.
                field.SetValue(filedObject, GetAutoInjectObject(field.FieldType, trans, onClickDelegate));
            }
            else if (typeof(IUIElementView).IsAssignableFrom(field.FieldType))
            {
                //构建的时候实例化这个类
                object subObj = ReflectionUtils.New(field.FieldType, new object[] { trans, onClickDelegate });

                //赋值进去
                field.SetValue(filedObject, subObj);

                // The field is assigned before the nested injection, so the sub-object is already
                // reachable from its owner while its own fields and OnRegister run.
                AutoInjectElementViewClass(trans, subObj, onClickDelegate);
            }
            else
            {
                LogManager.LogError(filedObject, ".", field.Name, "自动注入的变量必须是继承MonoBehaviour或者Object或者IUIElementView");
            }
        }

        /// <summary>
        /// 设置一个数组所有的UI
        /// </summary>
        /// <param name="transform">父节点</param>
        /// <param name="filedObject">字段对象拥有者</param>
        /// <param name="field">字段 Array</param>
        /// <param name="names">子节点名字</param>
        /// <param name="onClickDelegate"></param>
        private void SetArrayFiledWithNames(FieldInfo field, Transform transform, object filedObject, string[] names, EventTriggerListener.PointerDelegate onClickDelegate)
        {
            // An empty path list leaves the field untouched instead of assigning an empty array.
            if (null == field || names.Length == 0)
            {
                return;
            }

            Type type = field.FieldType.GetElementType();

            // The array length comes from the number of paths, not from how many children are
            // actually found.
            Array arrayObj = Array.CreateInstance(type, names.Length);

            // Assigning before filling works because the array is a reference type; slots whose
            // child is missing stay at the element type's default.
            field.SetValue(filedObject, arrayObj);

            for (int i = 0; i < arrayObj.Length; i++)
            {
                // Slot i uses path i, so Paths {"a","b"} fills element 0 from child a and element
                // 1 from child b.
                Transform trans = transform.Find(names[i]);
               
                if (null == trans)
                {
                    LogManager.LogError("字段名 ", field.Name, " 该UI部件没有标注特性," + "在节点", transform.name, "下没有找到该UI部件," + "路径", transform.name, "/", names[i]);
                    continue;
                }

                if (typeof(AutoInjectUI).IsAssignableFrom(type))
                {
                    arrayObj.SetValue(AutoInjectUI.TouchAutoInjectUI(trans.gameObject, type), i);
                }
                else if (type.IsSubclassOf(typeof(MonoBehaviour)) || type.IsSubclassOf(typeof(UnityEngine.Object)))
                {
                    arrayObj.SetValue(GetAutoInjectObject(type, trans, onClickDelegate), i);
                }
                else if (typeof(IUIElementView).IsAssignableFrom(type))
                {
                    //构建的时候实例化这个类
                    object subObj = ReflectionUtils.New(type, new object[] { trans, onClickDelegate });

                    arrayObj.SetValue(subObj, i);

                    AutoInjectElementViewClass(trans, subObj, onClickDelegate);
                }
                else
                {
                    LogManager.LogError(filedObject, ".", field.Name, "自动注入的变量必须是继承MonoBehaviour或者Object或者IUIElementView");
                }
            }
        }

        private object GetAutoInjectObject(Type fieldType, Transform transform, EventTriggerListener.PointerDelegate onClickDelegate)
        {
            if (typeof(GameObject) == fieldType || typeof(Sprite) == fieldType)
            {
                // A Sprite is read from the Image on the node and a GameObject is the node itself;
                // no component is added for either.
                return typeof(Sprite) == fieldType ? (object)transform.GetComponent<Image>().sprite : transform.gameObject;
            }

            else if (typeof(EventTriggerListener) == fieldType)
            {
                var eventTriggerListener = transform.gameObject.TouchComponent<EventTriggerListener>();
                // The delegate is added with +=, so handlers already subscribed on the listener
                // are kept.
                eventTriggerListener.OnClickDelegate += onClickDelegate;
                return eventTriggerListener;
            }

            else
            {
                // Any other UnityEngine.Object type is obtained through TouchComponent on the
                // node's GameObject.
                return transform.gameObject.TouchComponent(fieldType);
            }
        }

        private void AutoInjectElementViewClass(Transform elementUITransform, object subObj, EventTriggerListener.PointerDelegate onClickDelegate)
        {
            // Fields are filled before OnRegister so that it can use them; the element's own
            // transform becomes the root for its paths.
            GetUIInject(elementUITransform, subObj, onClickDelegate);
            MethodInfo methodInfo = subObj.GetType().GetMethod(RegisterMethodName);
            if (null != methodInfo)
            {
                // The method is invoked with no arguments.
                methodInfo.Invoke(subObj, null);
            }
        }
    }
}
