/*
 * Turns one gamepad snapshot per Update into movement, facing and a swinging foot offset for a
 * top-down player.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BelvoMex.XD_Game2D;

namespace BelvoMex.XD_TopDown2D
{
    public class TopDownPlayer : TopDownMovingElement
    {
        public Texture2D footTex;
        public Vector2 footPos;
        public float footStride;
        public float footStrideDirection;
        public float targetRot;

        public TopDownPlayer(CalnoNorGame game, GameObj2D gameObj2D)
            : base(game, gameObj2D)
        {


            footPos = Vector2.Zero;
            footStride = 0;
            footStrideDirection = 1;
        }

        public virtual void Update(GpadState gps)
        {
            
    // Position moves by the previous call's speed before the speed is recomputed, so stick changes
    // take effect on the next call.
    pos += moveSpeed;
    moveTargetSpeed.X = gps.ThumbStickLeft.X * moveTopSpeed;
    // Stick Y is negated, so pushing the stick up gives a negative Y speed.
    moveTargetSpeed.Y = -gps.ThumbStickLeft.Y * moveTopSpeed;

    // Each axis moves toward its target by moveAcceleration per call and is clamped at the target.
    // With speed 0, target 2.5 and acceleration 1, the speed goes 1, 2, 2.5.
    if (moveTargetSpeed.X < moveSpeed.X) { moveSpeed.X -= moveAcceleration; if (moveTargetSpeed.X > moveSpeed.X) { moveSpeed.X = moveTargetSpeed.X; } }
    else if (moveTargetSpeed.X > moveSpeed.X) { moveSpeed.X += moveAcceleration; if (moveTargetSpeed.X < moveSpeed.X) { moveSpeed.X = moveTargetSpeed.X; } }

    if (moveTargetSpeed.Y < moveSpeed.Y) { moveSpeed.Y -= moveAcceleration; if (moveTargetSpeed.Y > moveSpeed.Y) { moveSpeed.Y = moveTargetSpeed.Y; } }
    else if (moveTargetSpeed.Y > moveSpeed.Y) { moveSpeed.Y += moveAcceleration; if (moveTargetSpeed.Y < moveSpeed.Y) { moveSpeed.Y = moveTargetSpeed.Y; } }


    targetRot = rot;
    // The right stick sets the facing when in use, otherwise the left stick does; with both at
    // rest, the facing is kept.
    if (gps.ThumbStickRight == Vector2.Zero)
    {
        if (gps.ThumbStickLeft != Vector2.Zero)
        {
            targetRot = calnoNor.AngleFromVector(new Vector2(gps.ThumbStickLeft.X, -gps.ThumbStickLeft.Y));
        }
    }
    else
    {
        targetRot = calnoNor.AngleFromVector(new Vector2(gps.ThumbStickRight.X, -gps.ThumbStickRight.Y));
    }

    // When one angle is above 2 and the other below -2, easing would swing the long way through
    // zero, so the facing jumps straight to the target. Otherwise it closes half the gap each
    // call; for example, 1.0 toward 2.0 gives 1.5, then 1.75.
    if ((rot > 2 && targetRot < -2) || (targetRot > 2 && rot < -2))
    {
        rot = targetRot;
    }
    else
    {
        rot += (targetRot - rot) * 0.5f;
    }


            // feet position
            if (gps.ThumbStickLeft == Vector2.Zero)
            {
                footStride = 0;
                footStrideDirection = 0.1f;
                
            }
            else
            {
                // footStride swings between about -1 and 1 in steps of 0.1. footPos is 14 units
                // ahead along the facing, plus the left-stick direction scaled by stride times 16,
                // with Y negated as for movement.
                footStride += footStrideDirection;
                if (footStride >= 1) footStrideDirection = -0.1f;
                if (footStride <= -1) footStrideDirection = 0.1f;

                footPos = new Vector2((float)Math.Cos(rot) * 14, (float)Math.Sin(rot) * 14);
                footPos += new Vector2(gps.ThumbStickLeft.X * footStride * 16, gps.ThumbStickLeft.Y * footStride * -16);
            }
        }

        public override void Draw(Vector2 cam)
        {
            base.Draw(cam);
        }
    }
}
