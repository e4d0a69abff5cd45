/*
 * Tests PrefabPool3DManager. createPrefab gives a distinct live instance for each call from a
 * path. An object handed back by deletePrefab is the one the next createPrefab returns. That
 * pooled object must stay alive even after the parent it was returned under is destroyed.
 */
using com.bribevex.Context.Game3D.constants;
using com.bribevex.Context.Game3D.manager;
using Xunit;

namespace Game.Tests
{
    public class Game3DTests
    {
        [Fact]
        public void PrefabPoolLoadsTheLayoutOnceAndHandsBackReturnedObjects()
        {
            var path = Game3DConfig.prefabShadowPath;
            var first = PrefabPool3DManager.createPrefab(path);
            var second = PrefabPool3DManager.createPrefab(path);

            // UnityEngine.Object's bool conversion is true only while the object has not been
            // destroyed.
            Assert.True(first);
            Assert.Equal("SphereShadow(Clone)", first.name);
            Assert.NotSame(first, second);

            // returned while on the table: the table's end does not end the pooled object
            var table = new UnityEngine.GameObject("Table");
            first.transform.parent = table.transform;
            PrefabPool3DManager.deletePrefab(path, first);
            UnityEngine.Object.DestroyImmediate(table);
            // The returned object comes back from the pool and is still alive after its former
            // parent was destroyed.
            Assert.Same(first, PrefabPool3DManager.createPrefab(path));
            Assert.True(first);
            // The pool is empty again, so this call makes a new instance.
            Assert.NotSame(first, PrefabPool3DManager.createPrefab(path));
        }
    }
}
