/*
 * Turns keyboard input into view and projection matrices for an XNA scene, using one of three
 * modes: free, chase and orbit. Each Update call first runs HandleInput, which changes yaw, pitch,
 * the offset distance or the position. UpdateViewMatrix then turns that state into cameraRotation,
 * position, target and viewMatrix. Free mode applies the angles once and zeroes them, chase mode
 * eases them back toward zero, and orbit mode keeps yaw and pitch as absolute angles. ResetCamera
 * restores this shared state and runs on construction and on every mode switch.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace XnaCamera
{
    public class Camera
    {

        #region Fields

        /// <summary>
        /// offsetDistance is the camera's offset from the followed point, expressed in the chased
        /// object's frame (chase) or the orbit rotation's frame (orbit). Input only ever changes
        /// its Z.
        /// </summary>
        Vector3 position, desiredPosition, target, desiredTarget, offsetDistance;


        // Camera attitude angles
        float yaw, pitch, roll;
        float speed;


        /// <summary>
        /// Public so callers can hand viewMatrix and projectionMatrix to effects. In free mode
        /// cameraRotation carries the orientation from frame to frame.
        /// </summary>
        public Matrix cameraRotation, viewMatrix, projectionMatrix;

        // Camera modes
        public CameraMode currentCameraMode = CameraMode.orbit;
       

        // Increments
        public float chaseAttitudeIncrement = 0.2f;
        /// <summary>
        /// Angle step per frame in radians for orbit and free modes. In chase mode yaw and pitch
        /// are not used as angles, which is why that mode has its own larger step.
        /// </summary>
        public float attitudeIncrement = 0.005f;
       
        // Planes
        public float nearPlaneDistance = .1f, farPlaneDistance = 10000f;


        /// <summary>
        /// Read on every ResetCamera, so a change takes effect at the next reset.
        /// </summary>
        public float startDistanceToOrigin = 2f;

        #endregion

        public enum CameraMode
        {
            /// <summary>
            /// SwitchCameraMode steps through these by their underlying values, so the declaration
            /// order is the cycle order.
            /// </summary>
            free, chase, orbit
        }
        // Constructor
        public Camera()
        {
            ResetCamera();
            // Uses a square aspect ratio until the caller passes the viewport's real ratio.
            SetProjectionMatrix(1.0f);
        }

        public void ResetCamera()
        {
            position = new Vector3(0f, 0f, startDistanceToOrigin);
            desiredPosition = position;
            target = Vector3.Zero;
            desiredTarget = target;
            offsetDistance = new Vector3(0f, 0f, startDistanceToOrigin);

            yaw = 0f;
            pitch = 0f;
            roll = 0f;
            speed = 0.1f;

            cameraRotation = Matrix.Identity;
            viewMatrix = Matrix.Identity;

        }

        public void SetProjectionMatrix(float aspectRatio)
        {
            // The field of view is 1 radian, about 57 degrees.
            projectionMatrix = Matrix.CreatePerspectiveFieldOfView(1f, aspectRatio, nearPlaneDistance, farPlaneDistance);
        }

        public void Update()
        {
            HandleInput();
            // With an identity world matrix the translation is the origin, so orbit circles the
            // origin and chase follows it.
            UpdateViewMatrix(Matrix.Identity);
        }
        

        public void Update(Matrix chasedObjectsWorld)
        {
            HandleInput();
            UpdateViewMatrix(chasedObjectsWorld);

        }


        /// <summary>
        /// Keys are polled every frame, so how fast the camera turns or moves depends on how often
        /// Update runs. In free mode A and D change yaw in the opposite direction to orbit and
        /// chase.
        /// </summary>
        void HandleInput()
        {
            KeyboardState keys = Keyboard.GetState();
            if (currentCameraMode == CameraMode.orbit || currentCameraMode == CameraMode.chase)
            {
                if (keys.IsKeyDown(Keys.D))
                {
                    if (currentCameraMode == CameraMode.chase)
                        yaw += chaseAttitudeIncrement;
                    else
                        yaw += attitudeIncrement;
                }
                if (keys.IsKeyDown(Keys.A))
                {
                    if (currentCameraMode == CameraMode.chase)
                        yaw += -chaseAttitudeIncrement;
                    else
                        yaw += -attitudeIncrement;
                }
                if (keys.IsKeyDown(Keys.W))
                {
                    if (currentCameraMode == CameraMode.chase)
                        pitch += -chaseAttitudeIncrement;
                    else
                        pitch += -attitudeIncrement;
                }
                if (keys.IsKeyDown(Keys.S))
                {
                    if (currentCameraMode == CameraMode.chase)
                        pitch += chaseAttitudeIncrement;
                    else
                        pitch += attitudeIncrement;
                }
                if (keys.IsKeyDown(Keys.K))
                    offsetDistance.Z += 0.2f;
                if (keys.IsKeyDown(Keys.I))
                {
                    offsetDistance.Z -= 0.2f;
                    // The lower limit stops the camera from reaching or passing through the
                    // followed point.
                    if (offsetDistance.Z<0.1)
                    {
                        offsetDistance.Z = 0.1f;
                    }
                }

            }
            if(currentCameraMode==CameraMode.free)
            {
                if (keys.IsKeyDown(Keys.A))
                {
                    yaw += attitudeIncrement;
                }
                if (keys.IsKeyDown(Keys.D))
                {
                    yaw += -attitudeIncrement;
                }
                if (keys.IsKeyDown(Keys.I))
                {
                    // Each held key moves the camera by speed (0.1) along an axis of the current
                    // orientation, and pressing two keys together adds their moves.
                    MoveCamera(cameraRotation.Forward);
                }
                if (keys.IsKeyDown(Keys.K))
                {
                    MoveCamera(-cameraRotation.Forward);                  
                }
                if (keys.IsKeyDown(Keys.Q))
                {
                    MoveCamera(-cameraRotation.Right);                 
                }
                if (keys.IsKeyDown(Keys.E))
                {
                    MoveCamera(cameraRotation.Right);                 
                }
                if (keys.IsKeyDown(Keys.W))
                {
                    MoveCamera(cameraRotation.Up);                  
                }
                if (keys.IsKeyDown(Keys.S))
                {
                    MoveCamera(-cameraRotation.Up);                  
                }
                

            }


        }

        void MoveCamera(Vector3 addedVector)
        {
            position += speed * addedVector;
        }

        void UpdateViewMatrix(Matrix chasedObjectsWorld)
        {
            switch (currentCameraMode)
            {
                case CameraMode.free:
                    {
                        cameraRotation.Forward.Normalize();
                        cameraRotation.Up.Normalize();
                        cameraRotation.Right.Normalize();

                        // pitch
                        cameraRotation *= Matrix.CreateFromAxisAngle(cameraRotation.Right, pitch);
                        
                        // yaw
                        cameraRotation *= Matrix.CreateFromAxisAngle(cameraRotation.Up, yaw);
                        // roll
                        cameraRotation *= Matrix.CreateFromAxisAngle(cameraRotation.Forward, roll);
                        
                        
                       
                        

                        
                        // In free mode the angles are one-frame changes that get built into
                        // cameraRotation. Without zeroing them, the camera would keep spinning
                        // after the key is released.
                        yaw = 0f;
                        pitch = 0f;
                        roll = 0f;
                       
                        
                        // The camera looks one unit ahead along its forward axis.
                        target = position + cameraRotation.Forward;
                        break;

                    }
                case CameraMode.chase:
                    {
                        
                        cameraRotation.Forward.Normalize();
                        chasedObjectsWorld.Right.Normalize();
                        chasedObjectsWorld.Up.Normalize();

                        // roll
                        cameraRotation = Matrix.CreateFromAxisAngle(cameraRotation.Forward, roll);
                        desiredTarget = chasedObjectsWorld.Translation;
                        target = desiredTarget;
                        // In chase mode yaw and pitch move the look point along the chased
                        // object's Right and Up axes in world units. For example, one frame of D
                        // shifts the target 0.2 to the right.
                        target += chasedObjectsWorld.Right * yaw;
                        target += chasedObjectsWorld.Up * pitch;


                        // Setting new camera position
                        desiredPosition = Vector3.Transform(offsetDistance, chasedObjectsWorld);
                        // A SmoothStep amount of 0.15 gives 3(0.15)^2 - 2(0.15)^3 ≈ 0.061, so the
                        // camera covers about 6% of the remaining distance each frame, which makes
                        // it lag behind.
                        position = Vector3.SmoothStep(position, desiredPosition, 0.15f);

                        // An amount of 0.1 maps to 0.028, so yaw shrinks by about 2.8% per frame;
                        // for example, 0.2 becomes 0.1944.
                        yaw = MathHelper.SmoothStep(yaw, 0, 0.1f);
                        pitch = MathHelper.SmoothStep(pitch, 0, 0.1f);
                        roll = MathHelper.SmoothStep(roll, 0, 0.2f);
                        break;
                    }

                case CameraMode.orbit:
                    {
                        cameraRotation.Forward.Normalize();
                        // The rotation is rebuilt from absolute angles each frame: pitch about X,
                        // then yaw about Y, then roll about the previous frame's forward axis.
                        cameraRotation = Matrix.CreateRotationX(pitch)*Matrix.CreateRotationY(yaw) * Matrix.CreateFromAxisAngle(cameraRotation.Forward, roll);

                        // Setting new camera position
                        desiredPosition = Vector3.Transform(offsetDistance, cameraRotation);
                        // Moving the offset by the object's translation centres the orbit on it.
                        // The position snaps there with no smoothing.
                        desiredPosition += chasedObjectsWorld.Translation;
                        position = desiredPosition;
                        target = chasedObjectsWorld.Translation;

                        roll = MathHelper.SmoothStep(roll, 0, 0.2f);
                        break;
                    }
            }

            // In chase mode cameraRotation holds only the roll rotation, so its Up axis gives the
            // view's tilt.
            viewMatrix = Matrix.CreateLookAt(position, target, cameraRotation.Up);

        }



        // Resets the camera and cycles through the camera modes in an endless loop
        public void SwitchCameraMode()
        {
            // The reset happens first so that angles and offsets from the old mode don't carry
            // over.
            ResetCamera();
            // Orbit has the highest value, so orbit plus 1 is past the end and wraps back to free.
            currentCameraMode = currentCameraMode + 1;
            if (currentCameraMode > CameraMode.orbit)
                currentCameraMode = CameraMode.free;
        }

    }
}
