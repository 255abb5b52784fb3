// Stand-in for ScriptHookVDotNet's entities, models, blips, cameras and World: plain objects that
// keep what the script sets on them. There is no collision geometry, so a raycast never hits.
using System.Collections.Generic;
using GTA.Math;

namespace GTA
{
    public struct Model
    {
        private static readonly HashSet<string> Requested = new HashSet<string>();

        public Model(string name)
        {
            Name = name;
            Hash = Game.GenerateHash(name);
        }

        public string Name { get; }
        public int Hash { get; }

        /// <summary>Every named model loads as soon as it is requested.</summary>
        public bool IsLoaded => Name != null && Requested.Contains(Name);

        public void Request()
        {
            Requested.Add(Name);
        }

        public void Request(int timeout)
        {
            Request();
        }

        public void MarkAsNoLongerNeeded()
        {
        }

        public override int GetHashCode() => Hash;
    }

    /// <summary>A game object that exists until it is deleted.</summary>
    public abstract class Deletable
    {
        private bool _deleted;

        public bool Exists() => !_deleted;

        public void Delete()
        {
            _deleted = true;
        }
    }

    public abstract class Entity : Deletable
    {
        private static int _nextHandle = 1;

        protected Entity(Model model)
        {
            Model = model;
            Handle = _nextHandle++;
        }

        public int Handle { get; }
        public Model Model { get; }
        public Vector3 Position { get; set; }
        public Vector3 Rotation { get; set; }
        public bool IsPositionFrozen { get; set; }
        public bool IsInvincible { get; set; }
        public bool HasGravity { get; set; } = true;
        public bool IsCollisionEnabled { get; set; } = true;

        public float Heading
        {
            get => Rotation.Z;
            set => Rotation = new Vector3(Rotation.X, Rotation.Y, value);
        }
    }

    public class Prop : Entity
    {
        public Prop(Model model) : base(model)
        {
        }
    }

    public class Ped : Entity
    {
        public Ped(Model model) : base(model)
        {
        }

        public bool IsDead { get; set; }
        public TaskInvoker Task { get; } = new TaskInvoker();
    }

    public class TaskInvoker
    {
        public void ClearAllImmediately()
        {
        }
    }

    public enum BlipSprite
    {
    }

    public enum BlipColor
    {
    }

    public class Blip : Deletable
    {
        public Vector3 Position { get; set; }
        public BlipSprite Sprite { get; set; }
        public BlipColor Color { get; set; }
        public float Scale { get; set; }
        public bool IsShortRange { get; set; }
        public string Name { get; set; }
    }

    public class Camera : Deletable
    {
        public Vector3 Position { get; set; }
        public Vector3 Rotation { get; set; }
        public float FieldOfView { get; set; }
        public bool IsActive => World.RenderingCamera == this;

        /// <summary>
        /// Turns the camera so that its forward vector (-sin Z cos X, cos Z cos X, sin X), in degrees,
        /// points at the target.
        /// </summary>
        public void PointAt(Vector3 target)
        {
            Vector3 d = target - Position;
            d.Normalize();
            double pitch = System.Math.Asin(d.Z) * 180.0 / System.Math.PI;
            double yaw = System.Math.Atan2(-d.X, d.Y) * 180.0 / System.Math.PI;
            Rotation = new Vector3((float)pitch, 0f, (float)yaw);
        }
    }

    /// <summary>The gameplay camera stands 1 m above the player and looks along the player's heading.</summary>
    public static class GameplayCamera
    {
        public static Vector3 Position => Game.Player.Character.Position + new Vector3(0f, 0f, 1f);
        public static Vector3 Rotation => new Vector3(0f, 0f, Game.Player.Character.Heading);
        public static float FieldOfView => 50f;
    }

    public enum IntersectFlags
    {
        Everything = -1
    }

    public struct RaycastResult
    {
        public bool DidHit { get; }
        public Vector3 HitPosition { get; }
    }

    public static class World
    {
        /// <summary>The scripted camera that renders; null is the gameplay camera.</summary>
        public static Camera RenderingCamera { get; set; }

        public static Prop CreateProp(Model model, Vector3 position, bool dynamic, bool placeOnGround)
        {
            if (!model.IsLoaded)
                return null;
            var prop = new Prop(model) { Position = position };
            Host.Props.Add(prop);
            return prop;
        }

        public static Blip CreateBlip(Vector3 position)
        {
            var blip = new Blip { Position = position };
            Host.Blips.Add(blip);
            return blip;
        }

        public static Camera CreateCamera(Vector3 position, Vector3 rotation, float fieldOfView)
        {
            return new Camera { Position = position, Rotation = rotation, FieldOfView = fieldOfView };
        }

        public static RaycastResult Raycast(Vector3 source, Vector3 target, IntersectFlags options, Entity ignoreEntity)
        {
            return new RaycastResult();
        }
    }
}
