// Stand-in for Unity's serialization callback interface (Unity engine): JsonUtility calls it around writing and reading an object.
namespace UnityEngine
{
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }
}
