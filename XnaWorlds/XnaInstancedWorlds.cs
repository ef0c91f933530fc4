/*
 * Mirrors a World's primitive instances as XNA drawables. Each world primitive becomes a
 * MaterialedXnaPrimitive built on the graphics device, and each world instance becomes a Matrix
 * transform that points at one of those primitives. Draw renders every instance with its own
 * transform. AddPrimitive appends a new primitive with one identity-placed instance and makes that
 * instance the selection.
 */
using Geometry;
using Functional;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Instancing;
using PrimitiveDefinitions;
using Worlds;

namespace XnaWorlds
{
    public class MaterialedXnaPrimitiveInstances
    {
            
        public SelectableInstantationSet<Matrix, MaterialedXnaPrimitive> instances = new SelectableInstantationSet<Matrix, MaterialedXnaPrimitive>();

        /// <summary>
        /// Leaves the set empty, so primitives arrive only through AddPrimitive.
        /// </summary>
        public MaterialedXnaPrimitiveInstances() { }
        public MaterialedXnaPrimitiveInstances(World world, GraphicsDevice graphicsDevice)
        {
            instances = new SelectableInstantationSet<Matrix, MaterialedXnaPrimitive>();
            // Instantiables are added in the world's order, so index k here matches index k in the
            // world's list.
            for (int i = 0; i < world.primitiveInstances.instantiables.Count; i++)
            {
                Primitive p = world.primitiveInstances.instantiables[i];
                MaterialedXnaPrimitive mp = new MaterialedXnaPrimitive(p, graphicsDevice);
                instances.instantiables.Add(mp);
            }

            for (int i = 0; i < world.primitiveInstances.instances.Count; i++)
            {
                NamedPositionAttitude pa = world.primitiveInstances.instances[i].instance;
                // The pose goes through XnaGeometry's matrix first, then is converted to the
                // framework Matrix used for drawing.
                XnaGeometry.Matrix m = PositionAttitude.PositionAttitudeToMatrix(pa);
                Matrix xm = Converters.XnaGeometryMatrixToMatrix(m);
                Instance<Matrix, MaterialedXnaPrimitive> pi = new Instance<Matrix, MaterialedXnaPrimitive>(xm);
                List<int> ii = world.primitiveInstances.CalculateInstantiableIndexes();
                // ii[i] is the instantiable index of world instance i; it lines up here only
                // because the loop above kept the world's order.
                pi.instantiable = instances.instantiables[ii[i]];
                instances.instances.Add(pi);
            }
        }
        public void Draw(Matrix view, Matrix projection, GraphicsDevice graphicsDevice)
        {
            for (int i = 0; i < instances.instances.Count; i++)
            {
                Instance<Matrix, MaterialedXnaPrimitive> instance = instances.instances[i];
                instance.instantiable.Draw(instance.instance, view, projection, graphicsDevice);
            }
        }
        public void AddPrimitive(PrimitiveDefinition primitiveDefinition, GraphicsDevice graphicsDevice)
        {
            MaterialedXnaPrimitive xp = new MaterialedXnaPrimitive(primitiveDefinition, graphicsDevice);
            instances.instantiables.Add(xp);
            instances.AddInstance(Matrix.Identity, xp);
            // The new instance is last in the list, so Count - 1 selects it.
            instances.selectedInstanceIndex = instances.instances.Count - 1;
        }

        public void AddPrimitive(Primitive primitive, GraphicsDevice graphicsDevice)
        {
            MaterialedXnaPrimitive xp = new MaterialedXnaPrimitive(primitive, graphicsDevice);
            instances.instantiables.Add(xp);
            instances.AddInstance(Matrix.Identity, xp);
            instances.selectedInstanceIndex = instances.instances.Count - 1;
        }
    }

    public enum MaterialType { Color, Texture }
    
}
