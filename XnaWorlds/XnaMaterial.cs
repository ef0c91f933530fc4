/*
 * Wraps a BasicEffect set up either as a flat colour or as a texture, plus a transparency flag
 * that MaterialedXnaPrimitive reads when choosing a blend state. Textures are loaded from a file
 * path and given mip levels built on the CPU. For each level, the previous level's bytes become a
 * grid of Colors, SkipEvensMatrix thins that grid, and the result is written back as bytes.
 * Dispose releases the effect.
 */
using Functional;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace XnaWorlds
{
    public class XnaMaterial
    {
        public MaterialType materialType;
        public BasicEffect basicEffect;

        public string textureFileName;
        public Texture2D texture;
        
        public Color color;

        /// <summary>
        /// Read alongside basicEffect.Alpha at draw time; either one makes the primitive
        /// alpha-blended.
        /// </summary>
        public bool IsTransparent = false;

        public XnaMaterial(GraphicsDevice graphicsDevice)
        {
            basicEffect = new BasicEffect(graphicsDevice);
            basicEffect.EnableDefaultLighting();
            SetToColor(Color.Gray);
        }

        public XnaMaterial(Worlds.Material material, GraphicsDevice graphicsDevice)
        {
            basicEffect = new BasicEffect(graphicsDevice);
            basicEffect.EnableDefaultLighting();
            IsTransparent = material.IsTransparent;
            // If the source type is neither Color nor Texture, neither setter runs and
            // materialType keeps its default.
            if(material.materialType == Worlds.MaterialType.Color)
            {
                SetToColor(Converters.UIColorToXnaColor(material.color));
            }
            else if(material.materialType == Worlds.MaterialType.Texture)
            {
                // PathToTexture returns null when loading fails, and that null is passed on here
                // as the texture.
                SetToTexture(material.textureFileName, PathToTexture(material.textureFileName, graphicsDevice));
            }
        }
            

        public void SetToTexture(string inFileName, Texture2D inTexture)
        {
            textureFileName = inFileName;
            texture = inTexture;
            // The texture is bound to sampler slot 0 of the device as well as to the effect.
            basicEffect.GraphicsDevice.Textures[0] = inTexture;
            basicEffect.Texture = inTexture;
            basicEffect.TextureEnabled = true;
            // A white diffuse colour leaves the texture's own colours untinted.
            basicEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
            materialType = MaterialType.Texture;
        }

        public void SetToColor(Color inColor)
        {
            basicEffect.TextureEnabled = false;
            materialType = MaterialType.Color;
            color = inColor;
            // ToVector3 drops alpha, so the colour's alpha goes to basicEffect.Alpha.
            basicEffect.DiffuseColor = color.ToVector3();
            basicEffect.Alpha = color.A / 255f;
        }

        public static Texture2D PathToTexture(string path, GraphicsDevice graphicsDevice)
        {
            // Any exception while opening or decoding the file, such as a missing path, is caught
            // and turned into a null result.
            try
            {
                using (StreamReader textureStream = new StreamReader(path))
                {
                    // 1.  Load the texture
                    Texture2D texture = Texture2D.FromStream(graphicsDevice, textureStream.BaseStream);

                    Texture2D mippedTexture = AddMipMaps(texture);
                    // AddMipMaps copies the image, so the decoded original is released here.
                    texture.Dispose();
                    return mippedTexture;
                }
            }
            catch
            {
                return null;
            }
        }


        //http://gamedev.stackexchange.com/questions/114546/i-want-to-generate-mip-maps-for-a-texture-in-xna
        public static Texture2D AddMipMaps(Texture2D inTexture)
        {
            // The new texture has the same size and format as the source, with mipmap set to true
            // so it gets the full chain of levels. Level 0 is copied straight from the source.
            Texture2D mippedTexture = new Texture2D(inTexture.GraphicsDevice, inTexture.Width, inTexture.Height, true, inTexture.Format);

            // Sized at four bytes per pixel, matching the four-byte groups that ByteToColor reads.
            var textureData = new byte[inTexture.Width * inTexture.Height * 4];
            inTexture.GetData(textureData);
            mippedTexture.SetData(textureData);

            int width = inTexture.Width, height = inTexture.Height;
            // Each pass builds level i from level i − 1, whose data and size are carried in
            // textureData, width and height.
            for (int i = 1; i < mippedTexture.LevelCount; i++)
            {
                // The flat bytes are split into four-byte groups, and each group becomes a Color.
                // These Colors are then arranged into rows so that SkipEvensMatrix can thin both
                // rows and columns.
                var unconcatenated = Logic.Concatenations.UnConcatenate(textureData, 4);
                var byteColors = Functional.Maps.Map(unconcatenated, ByteToColor);

                var unconcatenatedColors = Logic.Concatenations.UnConcatenate(byteColors, width, height);
                var xs = SkipEvensMatrix(unconcatenatedColors);
                var concatenatedColors = Logic.Concatenations.Concatenate(xs);
                var concatenatedBytes = Functional.Maps.Map(concatenatedColors, ColorToByte);

                textureData = Logic.Concatenations.Concatenate(concatenatedBytes);

                // The thinned grid's row length and row count give this level's rectangle, and
                // they are also the sizes the next pass starts from.
                mippedTexture.SetData(i, new Rectangle(0, 0, xs[0].Count, xs.Count), textureData, 0, textureData.Length);
                width = xs[0].Count;
                height = xs.Count;
            }

            return mippedTexture;
        }
        public static List<List<T>> SkipOddsMatrix<T>(List<List<T>> inArray)
        {
            var xs = SkipOddsArray<List<T>>(inArray);
            var progressiveTs = new List<List<T>>();
            for (int i = 0; i < xs.Count; i++)
            {
                var newTs = SkipOddsArray<T>(xs[i]);
                progressiveTs.Add(newTs);
            }
            return progressiveTs;
        }
        public static List<T> SkipOddsArray<T>(List<T> inArray)
        {
            bool takeIt = true;
            var cs = new List<T>();
            for (int i = 0; i < inArray.Count; i++)
            {
                if (takeIt)
                {
                    cs.Add(inArray[i]);
                }
                takeIt = !takeIt;
            }
            return cs;
        }
        public static List<List<T>> SkipEvensMatrix<T>(List<List<T>> inArray)
        {
            // A single row cannot be thinned vertically, so only its elements are thinned.
            // Otherwise the rows are thinned first, and then each kept row.
            if(inArray.Count == 1)
            {
                var xs = new List<List<T>>();
                var ts = SkipEvensArray(inArray[0]);
                xs.Add(ts);
                return xs;
            }
            else
            {
                var xs = SkipEvensArray<List<T>>(inArray);
                var progressiveTs = new List<List<T>>();
                for (int i = 0; i < xs.Count; i++)
                {
                    var newTs = SkipEvensArray<T>(xs[i]);
                    progressiveTs.Add(newTs);
                }
                return progressiveTs;
            }
        }
        public static List<T> SkipEvensArray<T>(List<T> inArray)
        {
            // A one-element list is returned as is, so a dimension that is already 1 stays 1 at
            // deeper levels.
            if (inArray.Count == 1)
            {
                return inArray;
            }
            return Logic.Concatenations.Skip(inArray.ToArray(), 1, 2).ToList();
        }
        /// <summary>
        /// Reads channels in R, G, B, A order, the same order ColorToByte writes them back in.
        /// </summary>
        public static Color ByteToColor(byte[] inByte)
        {
            return new Color(Convert.ToInt32(inByte[0]), Convert.ToInt32(inByte[1]), Convert.ToInt32(inByte[2]), Convert.ToInt32(inByte[3]));
        }
        public static byte[] ColorToByte(Color inColor)
        {
            return new byte[] { Convert.ToByte(inColor.R), Convert.ToByte(inColor.G), Convert.ToByte(inColor.B), Convert.ToByte(inColor.A) };
        }

        ~XnaMaterial()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the Dispose() path releases the effect; the finalizer passes false and touches no
        /// managed objects.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (basicEffect != null) basicEffect.Dispose();
            }
        }
    }
}
