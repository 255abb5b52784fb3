/*
 * Holds one player's state at an air hockey table, from waiting for an opponent through a running
 * match. StartWaiting and StopWaiting only fill or clear the waiting slot. Start, which does
 * nothing while a match is already active, moves and freezes the player's ped, takes over
 * rendering with a scripted camera, claims the sides and resets the table for a countdown. Stop
 * reverses this. Each frame, UpdateStrikerInput moves the player's striker from the right stick or
 * the mouse cursor and stores the resulting velocity. The team that equals
 * StringTable.GetString98() always takes the Red side; any other value takes Blue.
 */
using System;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using Localization;

namespace AirHockeySP
{
    /// <summary>
    /// A single player's playing state while standing at a table - drives
    /// that table's own Red or Blue striker, with a forced camera showing
    /// the table from the player's perspective.
    /// </summary>
    public class TablePlay
    {
        /// <summary>
        /// Table of the running match, or null when not playing. Most methods return early on null,
        /// and Start refuses to run again while it is set.
        /// </summary>
        public AirHockeyTable Active;
        /// <summary>
        /// Compared with StringTable.GetString98() to choose Red (equal) or Blue (anything else)
        /// for spawn, camera mirroring, striker state and bounds.
        /// </summary>
        public string Team;
        public int CurrentCameraPreset = Config.DefaultCameraPreset;

        // While waiting for someone to join (you are the first on a table
        // and the game hasn't started yet) a separate slot is used, so
        // "still waiting" can never be confused with a match in progress.
        public AirHockeyTable WaitingTable;
        public string WaitingTeam;

        public GTA.Camera Cam; // the forced, player-view camera
        public bool CancelRequested; // set by the cancel control; consumed once per frame
        /// <summary>
        /// Game time at which Start ran.
        /// </summary>
        public int StartTime;

        public void RequestCancel()
        {
            CancelRequested = true;
        }

        /// <summary>
        /// Returns true at most once per request, clearing the flag so one press is not handled
        /// twice.
        /// </summary>
        public bool ConsumeCancel()
        {
            if (CancelRequested)
            {
                CancelRequested = false;
                return true;
            }
            return false;
        }

        public CameraPreset GetCurrentPreset()
        {
            if (Config.CameraPresets.Count == 0)
                return null;
            // An index left out of range, for example after the preset list got shorter, falls
            // back to the first preset.
            if (CurrentCameraPreset >= Config.CameraPresets.Count)
                CurrentCameraPreset = 0;
            return Config.CameraPresets[CurrentCameraPreset];
        }

        public void CycleCamera()
        {
            if (Active == null || Cam == null || Config.CameraPresets.Count == 0)
                return;

            // The modulo wraps the index back to the first preset.
            CurrentCameraPreset = (CurrentCameraPreset + 1) % Config.CameraPresets.Count;
            ApplyCameraPreset();
        }

        public void ApplyCameraPreset()
        {
            if (Active == null || Cam == null)
                return;

            CameraPreset preset = GetCurrentPreset();
            if (preset == null)
                return;

            // Presets are written for the Red side. For Blue both table-plane offsets are negated,
            // which reflects the camera and its look point through the table centre. Height
            // offsets are added to the resulting world Z unchanged, so a preset at (-1, 0, 1.5)
            // puts the Blue camera at (1, 0) 1.5 m above the table-plane point.
            int side = (Team == StringTable.GetString98()) ? 1 : -1;
            Vector3 offset = preset.Offset;
            Vector3 look = preset.LookOffset;

            Vector3 worldPos = Active.GetWorldCoordsFromTable(new Vector2(side * offset.X, side * offset.Y));
            worldPos = new Vector3(worldPos.X, worldPos.Y, worldPos.Z + offset.Z);

            Vector3 lookPos = Active.GetWorldCoordsFromTable(new Vector2(side * look.X, side * look.Y));
            lookPos = new Vector3(lookPos.X, lookPos.Y, lookPos.Z + look.Z);

            Cam.Position = worldPos;
            Cam.PointAt(lookPos);
            Cam.FieldOfView = preset.Fov;
            ApplyPlayerAlpha();
        }

        /// <summary>
        /// Sets the player's own ped alpha per the active preset's
        /// PlayerAlpha; a value of zero or less hides the ped entirely.
        /// The ped is made fully visible again on exit (see Stop()).
        /// </summary>
        private void ApplyPlayerAlpha()
        {
            Ped ped = Game.Player.Character;
            if (ped == null || !ped.Exists())
                return;

            // With no preset the alpha defaults to 0, which takes the hide branch.
            int alpha = GetCurrentPreset()?.PlayerAlpha ?? 0;

            if (alpha <= 0)
            {
                Function.Call(Hash.SET_ENTITY_ALPHA, ped.Handle, 0, false);
                Function.Call(Hash.SET_ENTITY_VISIBLE, ped.Handle, false, false);
                return;
            }

            Function.Call(Hash.SET_ENTITY_VISIBLE, ped.Handle, true, false);
            Function.Call(Hash.SET_ENTITY_ALPHA, ped.Handle, alpha, false);
        }

        public void StartWaiting(AirHockeyTable table, string team)
        {
            if (Active != null)
                return; // already in a full, started match

            WaitingTable = table;
            WaitingTeam = team;
            CancelRequested = false;
        }

        public void StopWaiting(bool leave)
        {
            // Clears the waiting slot and unfreezes the ped, even if Start never froze it.
            WaitingTable = null;
            WaitingTeam = null;
            RestorePlayerPhysics();
        }

        public void Start(AirHockeyTable table, string team)
        {
            if (Active != null)
                return;

            // Active and Team are set before the camera is built because ApplyCameraPreset and
            // ApplyPlayerAlpha read them.
            Active = table;
            Team = team;
            CancelRequested = false;
            CurrentCameraPreset = Config.DefaultCameraPreset;
            StartTime = Game.GameTime;

            Vector3 spawn = (team == StringTable.GetString98()) ? table.GetRedPlayerPosition() : table.GetBluePlayerPosition();
            float heading = (team == StringTable.GetString98()) ? table.GetRedPlayerHeading() : table.GetBluePlayerHeading();

            Ped player = Game.Player.Character;
            player.Position = spawn;
            player.Heading = heading;
            // The ped is frozen at its side's spot facing the table, so its own movement and tasks
            // do not move it during the match.
            player.IsPositionFrozen = true;
            player.IsCollisionEnabled = true;
            ApplyPlayerAlpha();
            player.Task.ClearAllImmediately();

            // The camera starts at the gameplay camera's pose, is moved by ApplyCameraPreset
            // (which needs Cam non-null), and is then made the rendering camera.
            Cam = World.CreateCamera(GameplayCamera.Position, GameplayCamera.Rotation, Config.CamFov);
            ApplyCameraPreset();
            World.RenderingCamera = Cam;
            Function.Call(Hash.DISPLAY_RADAR, false);

            // Id 1 marks the local player's side.
            if (team == StringTable.GetString98())
                table.RedPlayerId = 1;
            else
                table.BluePlayerId = 1;

            // An AI opponent takes the other side as id -1 only when both solo play and the AI
            // option are enabled.
            if (Config.CanPlayAlone && Config.EnableAIOpponent)
            {
                if (team == StringTable.GetString98())
                    table.BluePlayerId = -1;
                else
                    table.RedPlayerId = -1;
            }

            table.GameState = StringTable.GetString118();
            table.CountdownActive = true;
            table.CountdownStartTime = Game.GameTime;
            // The time limit starts after the countdown, so the match lasts a full
            // TimeLimitSeconds of play.
            table.Timeout = Game.GameTime + Config.CountdownDurationMs + (Config.TimeLimitSeconds * 1000);
            table.RedScore = 0;
            table.BlueScore = 0;
            table.PuckState.Timer = Game.GameTime;
        }

        public void Stop()
        {
            if (Active == null)
                return;

            AirHockeyTable table = Active;
            // Active is cleared first, so a second call returns at once and input methods stop
            // touching the table.
            Active = null;

            if (Cam != null)
            {
                // Rendering goes back to the gameplay camera before the scripted camera is
                // deleted.
                World.RenderingCamera = null;
                Cam.Delete();
                Cam = null;
            }

            RestorePlayerPhysics();
            Function.Call(Hash.DISPLAY_RADAR, true);

            // The table goes back to its idle state and both side ids are cleared.
            table.GameState = StringTable.GetString92();
            table.CountdownActive = false;
            table.CountdownStartTime = 0;
            table.RedPlayerId = null;
            table.BluePlayerId = null;
        }

        private void RestorePlayerPhysics()
        {
            Ped player = Game.Player.Character;
            if (player == null)
                return;

            // Undoes Start's freeze and ApplyPlayerAlpha's hiding, and clears any tasks.
            player.IsPositionFrozen = false;
            player.IsCollisionEnabled = true;
            player.HasGravity = true;
            Function.Call(Hash.SET_ENTITY_VISIBLE, player.Handle, true, false);
            Function.Call(Hash.RESET_ENTITY_ALPHA, player.Handle);
            player.Task.ClearAllImmediately();
        }

        /// <summary>
        /// Moves the player's striker from gamepad right-stick input when the
        /// stick is in use, otherwise from the mouse cursor: a ray from the
        /// current camera through the cursor is cast into the world and the
        /// striker moves a clamped step towards the hit point. The target is
        /// always clamped inside the player's own half of the table.
        /// </summary>
        public void UpdateStrikerInput(float dt)
        {
            if (Active == null)
                return;

            AirHockeyTable table = Active;
            AirHockeyTable.EntityState s = (Team == StringTable.GetString98()) ? table.RedStrikerState : table.BlueStrikerState;

            // Each striker is limited to a strip of StrikerMaxMove width at its own end, inset by
            // the striker radius. Red's strip starts at PlayMinX and Blue's ends at PlayMaxX. With
            // PlayMinX = -1, StrikerMaxMove = 0.8 and radius 0.05, Red moves in X from -0.95 to
            // -0.25.
            float boundXMin, boundXMax;
            if (Team == StringTable.GetString98())
            {
                boundXMin = AirHockeyTable.PlayMinX + Config.StrikerRadius;
                boundXMax = AirHockeyTable.PlayMinX + Config.StrikerMaxMove - Config.StrikerRadius;
            }
            else
            {
                boundXMin = AirHockeyTable.PlayMaxX - Config.StrikerMaxMove + Config.StrikerRadius;
                boundXMax = AirHockeyTable.PlayMaxX - Config.StrikerRadius;
            }
            float boundYMin = AirHockeyTable.PlayMinY + Config.StrikerRadius;
            float boundYMax = AirHockeyTable.PlayMaxY - Config.StrikerRadius;

            Vector2 target;
            if (UsingControllerLook())
                target = ControllerTarget(s.Position, dt, boundXMin, boundXMax, boundYMin, boundYMax);
            else
                target = MouseTarget(table, s.Position, dt, boundXMin, boundXMax, boundYMin, boundYMax);

            // Velocity comes from the clamped move actually made, so a striker pinned against a
            // bound reports little or no speed. A dt of zero yields zero instead of dividing.
            Vector2 move = target - s.Position;
            s.Position = target;
            s.Velocity = dt > 0f ? (move / dt) : Vector2.Zero;
        }

        private bool UsingControllerLook()
        {
            // The stick is sampled here only to choose between controller and mouse input.
            float rx = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.ScriptRightAxisX);
            float ry = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.ScriptRightAxisY);
            rx = ApplyControllerDeadzone(rx);
            ry = ApplyControllerDeadzone(ry);

            // Any right-stick deflection outside the deadzone drives the striker.
            return Math.Abs(rx) > 0.01f || Math.Abs(ry) > 0.01f;
        }

        private float ApplyControllerDeadzone(float value)
        {
            // Inputs under 0.18 count as zero. Larger ones are rescaled so the usable range still
            // reaches 1: 0.59 becomes (0.59 - 0.18) / 0.82 = 0.5, and 1.0 stays 1.
            if (Math.Abs(value) < 0.18f)
                return 0f;

            float sign = Math.Sign(value);
            float normalized = (Math.Abs(value) - 0.18f) / 0.82f;
            return sign * Utils.Clamp(normalized, 0f, 1f);
        }

        /// <summary>
        /// Controller look input is camera-relative. Moving the right stick
        /// left/right/up/down means left/right/up/down on the player's current
        /// screen-facing axes, which are mirrored between the two opposing
        /// table viewpoints.
        /// </summary>
        private Vector2 ControllerTarget(Vector2 current, float dt, float boundXMin, float boundXMax, float boundYMin, float boundYMax)
        {
            float rightX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 2, (int)GTA.Control.ScriptRightAxisX);
            float rightY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 2, (int)GTA.Control.ScriptRightAxisY);
            rightX = ApplyControllerDeadzone(rightX);
            rightY = ApplyControllerDeadzone(rightY);

            int side = (Team == StringTable.GetString98()) ? 1 : -1;
            // Stick up gives a negative Y normal, so negating it moves the striker toward positive
            // table X for Red. The side factor mirrors both axes for Blue, whose camera looks from
            // the opposite end.
            float along = -rightY * side;
            float across = rightX * side;

            Vector2 direction = new Vector2(along, across);
            // Only vectors longer than 1 are normalised. A full diagonal (1, 1) becomes about
            // (0.707, 0.707), so diagonals are no faster, while partial deflection keeps a
            // proportionally slower speed.
            float length = Utils.Length(direction);
            if (length > 1f)
                direction /= length;

            float strikeSpeed = Config.StrikerMaxSpeed * Config.ControllerSensitivity;
            Vector2 delta = direction * strikeSpeed * dt;
            return new Vector2(
                Utils.Clamp(current.X + delta.X, boundXMin, boundXMax),
                Utils.Clamp(current.Y + delta.Y, boundYMin, boundYMax)
            );
        }

        private Vector2 MouseTarget(AirHockeyTable table, Vector2 current, float dt, float boundXMin, float boundXMax, float boundYMin, float boundYMax)
        {
            float cursorX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
            float cursorY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);

            Vector3 camPos;
            Vector3 camDir;
            CalcCursorDirection(cursorX, cursorY, out camPos, out camDir);

            // A ray of 20 m ignores the player's ped. If it hits nothing, its end point is used as
            // the target.
            Vector3 rayEnd = camPos + camDir * 20f;
            RaycastResult raycast = World.Raycast(camPos, rayEnd, IntersectFlags.Everything, Game.Player.Character);
            Vector3 hitPos = raycast.DidHit ? raycast.HitPosition : rayEnd;

            // The hit point is turned into table-plane coordinates relative to the striker.
            // Targets beyond the bounds are handled by the clamp below.
            Vector2 toHit = table.GetTableCoordsFromWorld(hitPos) - current;
            float distToTarget = Utils.Length(toHit);
            Vector2 mouseNormal = (distToTarget > 0.001f) ? new Vector2(toHit.X / distToTarget, toHit.Y / distToTarget) : Vector2.Zero;
            if (distToTarget <= 0.001f)
                distToTarget = 0f;

            float sensePower = Config.MouseSensitivity;
            // The step is proportional to the remaining distance, capped by the maximum speed, and
            // never longer than the distance itself, so the striker eases in without overshooting.
            // For example, with distance 0.5, multiplier 10, sensitivity 1, max speed 3 and dt
            // 0.016, the step is min(3, 5) × 0.016 = 0.048.
            float step = Math.Min(Math.Min(distToTarget * Config.StrikerSpeedMultiplier * sensePower, Config.StrikerMaxSpeed * sensePower) * dt, distToTarget);

            Vector2 delta = mouseNormal * step;
            return new Vector2(
                Utils.Clamp(current.X + delta.X, boundXMin, boundXMax),
                Utils.Clamp(current.Y + delta.Y, boundYMin, boundYMax)
            );
        }

        private void CalcCursorDirection(float x, float y, out Vector3 pos, out Vector3 dir)
        {
            Vector3 camPos = GameplayCamera.Position;
            Vector3 camRot = GameplayCamera.Rotation;

            // The forced table camera is used only while it is active; otherwise the gameplay
            // camera's pose is kept.
            if (Cam != null && Cam.IsActive)
            {
                camPos = Cam.Position;
                camRot = Cam.Rotation;
            }

            // Only pitch (X) and yaw (Z) build the forward vector; roll is ignored.
            float rotX = (float)(camRot.X * Math.PI / 180.0);
            float rotZ = (float)(camRot.Z * Math.PI / 180.0);

            Vector3 front = new Vector3(
                (float)(-Math.Sin(rotZ) * Math.Cos(rotX)),
                (float)(Math.Cos(rotZ) * Math.Cos(rotX)),
                (float)Math.Sin(rotX)
            );

            // Crossing with world up gives a horizontal right axis, and crossing back gives the
            // camera's up. This fails if the camera points straight up or down.
            Vector3 right = Vector3.Cross(front, new Vector3(0f, 0f, 1f));
            right.Normalize();
            Vector3 up = Vector3.Cross(right, front);
            up.Normalize();

            // The FOV comes from Cam whenever it exists, even if it is not the active camera.
            float fov = (Cam != null) ? Cam.FieldOfView : GameplayCamera.FieldOfView;
            float tanFov = (float)Math.Tan(fov * 0.5f * Math.PI / 180.0);
            float aspect = (float)Screen.Resolution.Width / Screen.Resolution.Height;
            // Cursor values from 0 to 1 map to -1 to 1 and are scaled by tan(FOV/2), with aspect
            // applied horizontally. Y is negated because screen Y grows downward. The centre (0.5,
            // 0.5) gives exactly the forward vector. With FOV 90 on 16:9, the right screen edge
            // gives ndcX ≈ 1.78.
            float ndcX = ((x * 2f - 1f) * aspect * tanFov);
            float ndcY = (-(y * 2f - 1f) * tanFov);

            pos = camPos;
            dir = front + right * ndcX + up * ndcY;
            dir.Normalize();
        }
    }
}
