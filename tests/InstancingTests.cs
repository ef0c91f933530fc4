/*
 * Exercises a set that keeps a list of shared instantiables and a list of instances linked to
 * them, covering reads and appends of instance values, removal, replacement, the save and load
 * round trip of the links, and selection by index.
 */
using System.Collections.Generic;
using Instancing;
using Xunit;

namespace Tests
{
    public class InstancingTests
    {
        /// <summary>
        /// Gives two instantiables and three instances: a and b use cube, and c uses cone.
        /// </summary>
        static SelectableInstantationSet<string, string> TwoShapesThreeCopies()
        {
            var set = new SelectableInstantationSet<string, string>();
            set.instantiables.Add("cube");
            set.instantiables.Add("cone");
            set.AddInstance("a", "cube");
            set.AddInstance("b", "cube");
            set.AddInstance("c", "cone");
            return set;
        }

        [Fact]
        public void InstanceValuesReadAndAppend()
        {
            var set = TwoShapesThreeCopies();
            Assert.Equal(new List<string> { "a", "b", "c" }, set.InstanceValues);
            set.InstanceValues = new List<string> { "d" };
            // Setting InstanceValues appends the given values and does not replace the existing
            // ones.
            Assert.Equal(new List<string> { "a", "b", "c", "d" }, set.InstanceValues);
            // An appended instance has no instantiable linked.
            Assert.Null(set.instances[3].instantiable);
        }

        [Fact]
        public void RemoveAtDropsOnlyUnusedInstantiables()
        {
            var set = TwoShapesThreeCopies();
            // Cube stays because b still uses it.
            set.RemoveAt(0);
            Assert.Equal(new List<string> { "cube", "cone" }, set.instantiables);
            // After a is removed, index 1 is c; cone is dropped once no instance uses it.
            set.RemoveAt(1);
            Assert.Equal(new List<string> { "cube" }, set.instantiables);
            Assert.Equal(new List<string> { "b" }, set.InstanceValues);
        }

        [Fact]
        public void ReplaceInstantiableRelinksEveryInstance()
        {
            var set = TwoShapesThreeCopies();
            set.ReplaceInstantiable("cube", "sphere");
            // The replacement is expected at the end of the list, after cone.
            Assert.Equal(new List<string> { "cone", "sphere" }, set.instantiables);
            Assert.Equal("sphere", set.instances[0].instantiable);
            Assert.Equal("sphere", set.instances[1].instantiable);
            Assert.Equal("cone", set.instances[2].instantiable);
        }

        [Fact]
        public void SaveAndLoadRestoreLinksAndSelectionFollowsTheIndex()
        {
            var set = TwoShapesThreeCopies();
            set.PrepareToSave();
            // Each instance's link is stored as the index of its instantiable in the list: cube is
            // 0 and cone is 1.
            Assert.Equal(new List<int> { 0, 0, 1 }, set.tempInstantiableIndexes);
            // Clearing every link shows that PrepareAfterLoad rebuilds them from the stored
            // indexes alone.
            foreach (var instance in set.instances) instance.instantiable = null;
            set.PrepareAfterLoad();
            Assert.Equal("cone", set.instances[2].instantiable);
            set.selectedInstanceIndex = 2;
            Assert.Equal("c", set.SelectedInstance);
            Assert.Equal("cone", set.SelectedInstantiable);
            set.SelectedInstance = "z";
            // Setting SelectedInstance replaces the instance value at the selected index.
            Assert.Equal("z", set.instances[2].instance);
        }
    }
}
