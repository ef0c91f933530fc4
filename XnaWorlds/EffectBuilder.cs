/*
 * Builds an untextured BasicEffect from a colour with default lighting. RGB becomes the diffuse
 * colour, and the alpha byte is scaled to 0–1 for Alpha, so 200 gives about 0.78.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XnaWorlds
{
    public class EffectBuilder
    {
        public static BasicEffect Build(Color color, GraphicsDevice graphicsDevice)
        {
            BasicEffect basicEffect = new BasicEffect(graphicsDevice);
            basicEffect.TextureEnabled = false;
            basicEffect.DiffuseColor = color.ToVector3();
            basicEffect.Alpha = color.A / 255f;
            basicEffect.EnableDefaultLighting();
            return basicEffect;
        }
    }
}
