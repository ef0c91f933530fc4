/*
 * Defines the serializable scene data: materials that are either a flat color or a texture file,
 * primitives pairing a shape definition with a material, and a world holding scene trees plus a
 * selectable set of placed primitives. Adding a primitive to the world registers it as an
 * instantiable, places an instance with a default NamedPositionAttitude, and makes the last
 * instance the selected one. The world can report bounding spheres for its placed primitives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tree;
using Tree3;
using PrimitiveDefinitions;
using Geometry;
using Functional;
using XnaGeometry;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Instancing;

namespace Worlds
{
    [Serializable]
    public class Material
    {
        public string name = "";
        public MaterialType materialType = MaterialType.Color;
        public bool IsTransparent = false;
        public string textureFileName = "";
        public System.Windows.Media.Color color = Colors.Gray;

        /// <summary>
        /// Each setter changes materialType together with its matching field so the two agree; the
        /// other field keeps its old value.
        /// </summary>
        public void SetToTexture(string inFileName)
        {
            this.textureFileName = inFileName;
            this.materialType = MaterialType.Texture;
        }

        public void SetToColor(System.Windows.Media.Color inColor)
        {
            this.materialType = MaterialType.Color;
            this.color = inColor;
        }


        /// <summary>
        /// Re-encodes the bitmap as a single-frame BMP in a memory stream and returns the complete
        /// encoded file bytes.
        /// </summary>
        public static byte[] ImageToBytes(BitmapImage bitmapImage)
        {
            var stream = new MemoryStream();

            BitmapEncoder bm = new BmpBitmapEncoder();
            bm.Frames.Add(BitmapFrame.Create(bitmapImage));
            bm.Save(stream);

            return stream.ToArray();
        }
    }



    [Serializable]
    public class Primitive
    {
        public string name = "";
        public PrimitiveDefinition primitiveDefinition = new PrimitiveDefinition();
        public Material material = new Material();

        public Primitive(PrimitiveDefinition inDefinition)
        {
            this.primitiveDefinition = inDefinition;
        }

        public Primitive(PrimitiveDefinition inDefinition, Material inMaterial)
        {
            this.primitiveDefinition = inDefinition;
            this.material = inMaterial;
        }

        public Primitive()
        {
        }
    }



    public enum MaterialType
    {
        Color,
        Texture
    }

    
    [Serializable]
    public class World
    {
        public List<SerializableTreeNode<SceneNode>> roots;
        public List<string> rootNames;
        public List<string> texturePaths = new List<string>();

        public SelectableInstantationSet<NamedPositionAttitude, Primitive> primitiveInstances = 
                    new SelectableInstantationSet<NamedPositionAttitude, Primitive>();

        /// <summary>
        /// Builds one sphere per placed instance, centred on the instance position, with the radius
        /// taken from that primitive's definition.
        /// </summary>
        public BoundingSphere[] BoundingSpheres()
        {
            return
                primitiveInstances.instances
                .Map(x => new BoundingSphere(x.instance.position,
                            x.instantiable.primitiveDefinition.BoundingSphereRadius)).ToArray();
        }

        /// <summary>
        /// Wraps the definition and material in a new Primitive named after the definition, then
        /// passes it to the overload below.
        /// </summary>
        public void AddPrimitive(PrimitiveDefinition definition, Material material)
        {
            var prim = new Primitive();
            prim.primitiveDefinition = definition;
            prim.material = material;
            prim.name = definition.name;

            AddPrimitive(prim);
        }

        public void AddPrimitive(Primitive primitive)
        {
            // The primitive is registered as an instantiable before being placed; the selection is
            // then moved to the last instance, and that selected instance takes the primitive's
            // name.
            primitiveInstances.instantiables.Add(primitive);
            primitiveInstances.AddInstance(new NamedPositionAttitude(), primitive);
            primitiveInstances.selectedInstanceIndex = primitiveInstances.instances.Count - 1;
            primitiveInstances.SelectedInstance.name = primitive.name;
        }
    }
}
