using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Pick
{
    public class Picking
    {
        /// <summary>
        /// Unprojects the cursor at the near and the far plane; the ray starts at the near point and
        /// runs toward the far one with a unit direction.
        /// </summary>
        public static Ray CalculateCursorRay(Matrix projectionMatrix, Matrix viewMatrix, GraphicsDevice graphicsDevice, Vector2 cursor)
        {
            Vector3 nearPoint = graphicsDevice.Viewport.Unproject(new Vector3(cursor.X, cursor.Y, 0f), projectionMatrix, viewMatrix, Matrix.Identity);
            Vector3 farPoint = graphicsDevice.Viewport.Unproject(new Vector3(cursor.X, cursor.Y, 1f), projectionMatrix, viewMatrix, Matrix.Identity);

            Vector3 direction = farPoint - nearPoint;
            direction.Normalize();
            return new Ray(nearPoint, direction);
        }
    }

    public class PickBoundingSpheres
    {
        /// <summary>
        /// The index of the sphere that the ray meets nearest its start, or -1 when it meets none.
        /// </summary>
        public static int SelectBoundingSphereIndex(BoundingSphere[] boundingSpheres, Ray ray)
        {
            int selectedIndex = -1;
            float nearestDistance = float.MaxValue;
            for (int i = 0; i < boundingSpheres.Length; i++)
            {
                float? distance = ray.Intersects(boundingSpheres[i]);
                if (distance.HasValue && distance.Value < nearestDistance)
                {
                    nearestDistance = distance.Value;
                    selectedIndex = i;
                }
            }
            return selectedIndex;
        }
    }
}
