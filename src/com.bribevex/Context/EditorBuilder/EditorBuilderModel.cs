/*
 * Singleton model for the EditorBuilder context that holds its own set of model singletons.
 */
using com.bribevex.Common;
using UnityEngine;
using Wintellect.PowerCollections;

namespace com.bribevex.Context.EditorBuilder
{
    public class EditorBuilderModel : Singleton<EditorBuilderModel>
    {
        public Set<IModelSingleton> AllModelSingletons = new Set<IModelSingleton>();
    }
}
