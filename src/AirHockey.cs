using System;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.UI;
using GTA.Native;
using Localization;

namespace AirHockeySP
{
    #region AirHockeyTable
    /// <summary>
    /// Represents an air hockey table instance and manages its game state.
    /// Handles table positioning, transforms, player states, and game logic.
    /// </summary>
    public class AirHockeyTable
    {
        /// <summary>
        /// Gets the play area bounds in local table coordinates
        /// Derived from table dims (1.21m W x 2.61m L) with insets for collisions
        /// </summary>
        public static float PlayMinX { get { return -Config.TableLength / 2f + Config.PlayfieldInsetX; } }  // ~-1.265f
        /// <summary>
        /// With length 2.61 and inset 0.04: 1.305 - 0.04 = 1.265.
        /// </summary>
        public static float PlayMaxX { get { return Config.TableLength / 2f - Config.PlayfieldInsetX; } }   // ~1.265f
        public static float PlayMinY { get { return -Config.TableWidth / 2f + Config.PlayfieldInsetY; } }   // ~-0.595f
        /// <summary>
        /// With width 1.21 and inset 0.01: 0.605 - 0.01 = 0.595.
        /// </summary>
        public static float PlayMaxY { get { return Config.TableWidth / 2f - Config.PlayfieldInsetY; } }    // ~0.595f

        /// <summary>Current game phase indicator (waiting, countdown, playing, gameOver)</summary>
        public string GameState = StringTable.GetString92();

        /// <summary>State data for air hockey puck (position, velocity, timers)</summary>
        public EntityState PuckState = new EntityState();
        /// <summary>State data for red team striker (position, velocity, control)</summary>
        public EntityState RedStrikerState = new EntityState();
        /// <summary>State data for blue team striker (position, velocity, control)</summary>
        public EntityState BlueStrikerState = new EntityState();

        /// <summary>Creates a new air hockey table instance</summary>
        /// <param name="spawn">Spawn configuration with position and ownership</param>
        /// <param name="prop">The table prop entity in the game world</param>
        public AirHockeyTable(TableSpawn spawn, Prop prop)
        {
            Spawn = spawn;
            Prop = prop;
        }

        /// <summary>
        /// Gets the table prop's world position coordinates.
        /// </summary>
        /// <returns>World position of the air hockey table prop</returns>
        public Vector3 GetCoords() { return Prop.Position; }
        
        /// <summary>
        /// Gets the table prop's current rotation in Euler angles.
        /// </summary>
        /// <returns>Rotation vector with X=pitch, Y=roll, Z=yaw in degrees</returns>
        public Vector3 GetRotation() { return Prop.Rotation; }
        
        /// <summary>
        /// Calculates the table's forward direction vector from its rotation.
        /// </summary>
        /// <returns>Normalized forward direction vector</returns>
        public Vector3 GetDirection()
        {
            var r = GetRotation();
            var radZ = (float)(r.Z * Math.PI / 180.0);
            var radX = (float)(r.X * Math.PI / 180.0);
            // Forward vector from heading and pitch; heading 0 gives (0, 1, 0), heading 90 gives
            // (-1, 0, 0).
            var dx = (float)(-Math.Sin(radZ) * Math.Cos(radX));
            var dy = (float)(Math.Cos(radZ) * Math.Cos(radX));
            var dz = (float)(Math.Sin(radX));
            return new Vector3(dx, dy, dz);
        }
        
        /// <summary>
        /// Calculates the table's right (sideways) direction vector.
        /// </summary>
        /// <returns>Normalized right direction vector perpendicular to forward</returns>
        public Vector3 GetSideDirection()
        {
            var rotation = GetRotation();
            var radZ = (float)(rotation.Z * Math.PI / 180.0);
            // Side vector from heading only; heading 0 gives (1, 0, 0). It is perpendicular to
            // forward only while pitch is zero.
            return new Vector3((float)Math.Cos(radZ), (float)Math.Sin(radZ), 0.0f);
        }

        /// <summary>State of a puck or striker including timing for goal scoring</summary>
        public class EntityState
        {
            public Vector2 Position;
            public Vector2 Velocity;
            public bool GoalScored;
            public int Timer;
        }

        /// <summary>
        /// Initializes the transformation matrices for converting between world and table coordinates.
        /// Uses affine transformations accounting for table rotation and position.
        /// </summary>
        public void InitializeTransforms()
        {
            var dir = GetDirection();
            var sideDir = GetSideDirection();
            var coords = GetCoords();
            var topLeft = dir.X;
            // The matrix columns are the forward and side vectors, so table X runs along forward
            // and table Y along side.
            var topRight = sideDir.X;
            var bottomLeft = dir.Y;
            var bottomRight = sideDir.Y;

            // Affine transform matrix (inverse for world to local)
            var determinant = topLeft * bottomRight - topRight * bottomLeft;
            // A near-zero determinant is replaced by 0.0001 to avoid division by zero, at the cost
            // of a huge inverse.
            if (Math.Abs(determinant) < 0.0001f) // Singular handling
                determinant = 0.0001f; // Small epsilon
            // The inverse maps world to table; the table-to-world matrix below is the forward one.
            var invDet = 1.0f / determinant;
            
            // Inverse matrix for coord transformation (world to table)
            worldToTableMatrix = new float[,]
            {
                { bottomRight * invDet, -topRight * invDet, -(bottomRight * invDet * coords.X + (-topRight * invDet) * coords.Y) },
                { -bottomLeft * invDet, topLeft * invDet, -(-bottomLeft * invDet * coords.X + topLeft * invDet * coords.Y) },
                { 0.0f, 0.0f, 1.0f }
            };

            // Original matrix for table to world (coord conversion)
            tableToWorldMatrix = new float[,]
            {
                { topLeft, topRight, coords.X },
                { bottomLeft, bottomRight, coords.Y },
                { 0.0f, 0.0f, 1.0f }
            };
            
            // Transforms are cached once; a table prop that later moves or turns needs this called
            // again, or mappings go stale.
            transformsInitialized = true;
        }

        /// <summary>
        /// Converts world coordinates to local table coordinates.
        /// </summary>
        /// <param name="worldPos">Position in world space</param>
        /// <returns>Position in table's local coordinate system (X/Y in meters)</returns>
        public Vector2 GetTableCoordsFromWorld(Vector3 worldPos)
        {
            // Built lazily on first use, so callers need not initialise first.
            if (!transformsInitialized) InitializeTransforms();
            
            var tableX = worldToTableMatrix[0,0] * worldPos.X + worldToTableMatrix[0,1] * worldPos.Y + worldToTableMatrix[0,2];
            var tableY = worldToTableMatrix[1,0] * worldPos.X + worldToTableMatrix[1,1] * worldPos.Y + worldToTableMatrix[1,2];
            return new Vector2(tableX, tableY);
        }

        /// <summary>
        /// Converts local table coordinates to world space with table surface height.
        /// </summary>
        /// <param name="tablePos">Position in table's local space (X/Y in meters)</param>
        /// <returns>World position above table surface</returns>
        public Vector3 GetWorldCoordsFromTable(Vector2 tablePos)
        {
            if (!transformsInitialized) InitializeTransforms();
            
            var worldX = tableToWorldMatrix[0,0] * tablePos.X + tableToWorldMatrix[0,1] * tablePos.Y + tableToWorldMatrix[0,2];
            var worldY = tableToWorldMatrix[1,0] * tablePos.X + tableToWorldMatrix[1,1] * tablePos.Y + tableToWorldMatrix[1,2];
            // Height ignores table X/Y and tilt: always prop Z plus TableHeight.
            var worldZ = GetCoords().Z + Config.TableHeight;
            return new Vector3(worldX, worldY, worldZ);
        }
        
        /// <summary>
        /// Converts local table coordinates to world space relative to table prop.
        /// </summary>
        /// <param name="tablePos">Position in table's local space (X/Y in meters)</param>
        /// <returns>Position relative to table prop coordinates</returns>
        public Vector3 GetWorldRelativeCoordsFromTable(Vector2 tablePos)
        {
            var worldPos = GetWorldCoordsFromTable(tablePos);
            // Z set to prop height so the relative vector is horizontal only.
            worldPos.Z = GetCoords().Z; // Zeroed Z for relative
            return worldPos - GetCoords();
        }

        /// <summary>
        /// Calculates world position for red team player positioning.
        /// </summary>
        /// <returns>World position where red player should be placed</returns>
        public Vector3 GetRedPlayerPosition()
        {
            var relPos = GetWorldRelativeCoordsFromTable(new Vector2(Config.PlayerOffset.X, Config.PlayerOffset.Y));
            // Red stands on the opposite side, so the blue offset is mirrored through the table
            // centre.
            relPos *= -1; // Flip for red side
            // PlayerOffset.Z is added after the flip so both sides keep the same height.
            return GetCoords() + relPos + new Vector3(0, 0, Config.PlayerOffset.Z);
        }
        
        /// <summary>
        /// Calculates world position for blue team player positioning.
        /// </summary>
        /// <returns>World position where blue player should be placed</returns>
        public Vector3 GetBluePlayerPosition()
        {
            var relPos = GetWorldRelativeCoordsFromTable(new Vector2(Config.PlayerOffset.X, Config.PlayerOffset.Y));
            return GetCoords() + relPos + new Vector3(0, 0, Config.PlayerOffset.Z);
        }
        
        /// <summary>
        /// Gets the red player's required heading direction.
        /// </summary>
        /// <returns>Heading degrees for red player to face toward table</returns>
        public float GetRedPlayerHeading() { return GetRotation().Z; }
        
        /// <summary>
        /// Gets the blue player's required heading direction (opposite of red).
        /// </summary>
        /// <returns>Heading degrees for blue player to face toward table</returns>
        public float GetBluePlayerHeading() { return GetRotation().Z + 180f; }

        /// <summary>
        /// Gets remaining game time in milliseconds.
        /// </summary>
        /// <returns>Milliseconds remaining before timeout (clamped to 0 minimum)</returns>
        public int GetTimeLeft()
        {
            // Timeout is an absolute GameTime in ms; a past timeout reads 0, never negative.
            var left = Timeout - Game.GameTime;
            return left < 0 ? 0 : left;
        }

        public Blip Blip;

        public TableSpawn Spawn;
        public Prop Prop;
        public bool Inside;

        // Game state
        public int CountdownStartTime;
        public bool CountdownActive;
        public int? RedPlayerId;
        public int? BluePlayerId;
        public int RedScore;
        public int BlueScore;
        public int Timeout;

        // Transformation matrices
        private float[,] worldToTableMatrix;
        private float[,] tableToWorldMatrix;
        private bool transformsInitialized = false;
        
        private TableSimulation sim;
        public TableSimulation Sim { get { return sim; } set { sim = value; } }

        #region PhysicsStep
        public void PhysicsStep(float dt)
        {
            if (Sim == null)
                return;

            Sim.UpdatePhysics(dt);
        }
        #endregion
    }
    #endregion

    #region TableSimulation
    /// <summary>
    /// Native-prop motion simulation for one air hockey table.
    /// Native props are used purely for rendering; position, velocity, goal state, and resets are stored in AirHockeyTable.
    /// </summary>
    public class TableSimulation
    {
        public AirHockeyTable Table;
        public Prop PuckProp;
        public Prop RedStrikerProp;
        public Prop BlueStrikerProp;
        private int lastHitSfxTime = 0;
        private int settledSinceTime = 0;
        /// <summary>
        /// Under 0.35 m/s the puck counts as settled for stuck detection.
        /// </summary>
        private const float SettleThreshold = 0.35f;
        private const int SettleResetMs = 2000;

        public TableSimulation(AirHockeyTable table)
        {
            Table = table;
        }

        public bool HasProps
        {
            get { return PuckProp != null && RedStrikerProp != null && BlueStrikerProp != null; }
        }

        public void InitializeProps()
        {
            // Does nothing once all three props exist, so repeated calls do not spawn duplicates.
            if (HasProps) return;

            Function.Call(Hash.REQUEST_ANIM_DICT, StringTable.GetString93());
            ResetPuck(true);

            // Strikers start StrikerInitialOffset (1.0 m) either side of centre.
            Table.RedStrikerState.Position = new Vector2(-Config.StrikerInitialOffset, 0.0f);
            Table.RedStrikerState.Velocity = Vector2.Zero;
            Table.BlueStrikerState.Position = new Vector2(Config.StrikerInitialOffset, 0.0f);
            Table.BlueStrikerState.Velocity = Vector2.Zero;

            // State is set before props are made so each spawns at its table position.
            PuckProp = CreatePhysicsProp(Config.PuckModel, GetPuckWorld());
            RedStrikerProp = CreatePhysicsProp(Config.RedStrikerModel, GetRedStrikerWorld());
            BlueStrikerProp = CreatePhysicsProp(Config.BlueStrikerModel, GetBlueStrikerWorld());
        }

        public void RemoveProps()
        {
            if (PuckProp != null && PuckProp.Exists()) PuckProp.Delete();
            if (RedStrikerProp != null && RedStrikerProp.Exists()) RedStrikerProp.Delete();
            if (BlueStrikerProp != null && BlueStrikerProp.Exists()) BlueStrikerProp.Delete();
            // References are cleared so HasProps turns false and InitializeProps can recreate
            // them.
            PuckProp = null;
            RedStrikerProp = null;
            BlueStrikerProp = null;
        }

        private Prop CreatePhysicsProp(string modelName, Vector3 pos)
        {
            var mdl = new Model(modelName);
            // Waits up to 2000 ms; if the model does not load, a fallback model is tried.
            mdl.Request(2000);
            if (!mdl.IsLoaded)
            {
                mdl = new Model(StringTable.GetString94());
                mdl.Request(2000);
            }

            var prop = World.CreateProp(mdl, pos, false, false);
            if (prop != null)
            {
                // Frozen with no gravity, since positions are set each frame from the simulation,
                // not the game physics.
                prop.IsPositionFrozen = true;
                prop.HasGravity = false;
                Function.Call(Hash.SET_ENTITY_AS_MISSION_ENTITY, prop, true, true);
            }
            // The prop keeps its model after release, so the request can be dropped.
            mdl.MarkAsNoLongerNeeded();
            return prop;
        }

        public Vector3 GetPuckWorld()
        {
            var w = Table.GetWorldCoordsFromTable(Table.PuckState.Position);
            // Puck sits 0.05 m above the surface; strikers below use 0.043.
            return new Vector3(w.X, w.Y, w.Z + 0.05f);
        }

        public Vector3 GetRedStrikerWorld()
        {
            var w = Table.GetWorldCoordsFromTable(Table.RedStrikerState.Position);
            return new Vector3(w.X, w.Y, w.Z + 0.043f);
        }

        public Vector3 GetBlueStrikerWorld()
        {
            var w = Table.GetWorldCoordsFromTable(Table.BlueStrikerState.Position);
            return new Vector3(w.X, w.Y, w.Z + 0.043f);
        }

        public void ResetPuck(bool toCenter)
        {
            // The puck always restarts at centre whatever toCenter is.
            Table.PuckState.Position = new Vector2(0f, 0f);
            // A new Random per call is time-seeded, so two resets in the same tick can draw the
            // same launch.
            var rnd = new Random();
            // Angle between 15 and 30 degrees
            float angle = (float)(rnd.NextDouble() * (Config.PuckInitialMaxAngle - Config.PuckInitialMinAngle) + Config.PuckInitialMinAngle);
            // Speed between 1.0 and 1.5
            float speed = (float)(rnd.NextDouble() * (Config.PuckInitialMaxSpeed - Config.PuckInitialMinSpeed) + Config.PuckInitialMinSpeed);
            // Random sign on each axis, so either player may be served toward.
            int dirX = rnd.Next(2) == 0 ? -1 : 1;
            int dirY = rnd.Next(2) == 0 ? -1 : 1;
            float rad = (float)(angle * Math.PI / 180.0);
            Table.PuckState.Velocity = new Vector2(dirX * (float)Math.Cos(rad) * speed, dirY * (float)Math.Sin(rad) * speed);
            Table.PuckState.GoalScored = false;
            // Timer marks the reset; a goal restamps it for the 1500 ms delay.
            Table.PuckState.Timer = Game.GameTime;
            // Reset settled timer when puck is reset
            settledSinceTime = 0;
        }

        public void UpdatePhysics(float dt)
        {
            // Physics runs only in the playing state; other states freeze the puck.
            if (Table.GameState != StringTable.GetString95())
                return;

            var puck = Table.PuckState;
            // Moves first, then corrects walls and goals, so one step can overshoot before
            // clamping.
            puck.Position += puck.Velocity * dt;

            // Simplified collision checks
            var minY = AirHockeyTable.PlayMinY;
            var maxY = AirHockeyTable.PlayMaxY;
            var minX = AirHockeyTable.PlayMinX;
            var maxX = AirHockeyTable.PlayMaxX;
            var margin = Config.PuckRadius; // 0.06m
            var goalHalfWidth = Config.GoalWidth / 2f;

            // If puck has scored, clamp it inside the posts to prevent the inner lip from pushing it out
            if (puck.GoalScored)
            {
                // Holds the puck in the goal pocket: minX + 0.06 - 0.12 + 0.005 = -1.32, just past
                // the playfield edge.
                var limitMinX = minX + margin - Config.GoalDepth + Config.GoalMouthInsetX; // inside left post
                if (puck.Position.X < limitMinX) puck.Position = new Vector2(limitMinX, puck.Position.Y);

                var limitMaxX = maxX - margin + Config.GoalDepth - Config.GoalMouthInsetX; // inside right post
                if (puck.Position.X > limitMaxX) puck.Position = new Vector2(limitMaxX, puck.Position.Y);

                // Bounce inside caps (facing the bottom/top posts) so the puck doesn't hit the caps
                var postInnerCap = goalHalfWidth - margin;
                if (puck.Position.Y > postInnerCap)
                {
                    puck.Position = new Vector2(puck.Position.X, postInnerCap);
                    puck.Velocity = new Vector2(puck.Velocity.X, -puck.Velocity.Y) * Config.PuckWallVelocityDamping;
                }
                if (puck.Position.Y < -postInnerCap)
                {
                    puck.Position = new Vector2(puck.Position.X, -postInnerCap);
                    puck.Velocity = new Vector2(puck.Velocity.X, -puck.Velocity.Y) * Config.PuckWallVelocityDamping;
                }
            }
            else
            {
                // The centre must be within 0.13 of the line to score; a puck further out counts
                // as hitting the wall.
                var goalH = goalHalfWidth - margin; // stop the whole puck's radius inside the posts

                // Collisions with walls and goal detection
                if (puck.Position.X < minX + margin) // left wall/goal
                {
                    // Left end scores for the team passed here; ScoreGoal decides which score
                    // rises from it.
                    if (Math.Abs(puck.Position.Y) < goalH)
                    {
                        ScoreGoal(StringTable.GetString96());
                        // Set after ScoreGoal so the next frames use pocket clamping instead of
                        // scoring again.
                        puck.GoalScored = true;
                    }
                    else
                    {
                        puck.Position = new Vector2(minX + margin, puck.Position.Y);
                        // Abs forces the velocity away from the wall, so a puck still past it
                        // cannot be pushed further in.
                        puck.Velocity = new Vector2(Math.Abs(puck.Velocity.X), puck.Velocity.Y) * Config.PuckWallVelocityDamping;
                        PlaySfx(StringTable.GetString97());
                    }
                }

                if (puck.Position.X > maxX - margin) // right wall/goal
                {
                    if (Math.Abs(puck.Position.Y) < goalH)
                    {
                        ScoreGoal(StringTable.GetString98());
                        puck.GoalScored = true;
                    }
                    else
                    {
                        puck.Position = new Vector2(maxX - margin, puck.Position.Y);
                        puck.Velocity = new Vector2(-Math.Abs(puck.Velocity.X), puck.Velocity.Y) * Config.PuckWallVelocityDamping;
                        PlaySfx(StringTable.GetString97());
                    }
                }

                // Side walls have no goals, so they always bounce.
                if (puck.Position.Y < minY + margin) // bottom wall, not goals
                {
                    puck.Position = new Vector2(puck.Position.X, minY + margin);
                    puck.Velocity = new Vector2(puck.Velocity.X, Math.Abs(puck.Velocity.Y)) * Config.PuckWallVelocityDamping;
                    PlaySfx(StringTable.GetString97());
                }

                if (puck.Position.Y > maxY - margin) // top wall, not goals
                {
                    puck.Position = new Vector2(puck.Position.X, maxY - margin);
                    puck.Velocity = new Vector2(puck.Velocity.X, -Math.Abs(puck.Velocity.Y)) * Config.PuckWallVelocityDamping;
                    PlaySfx(StringTable.GetString97());
                }
            }

            // Damping - simple multiplier (no extra decel)
            if (!puck.GoalScored)
            {
                // Per-frame damping, so the slowing depends on frame rate: 1000 frames leave about
                // 37% of the speed.
                puck.Velocity *= 0.999f;
            }

            // Safety: check for collisions with strikers
            CheckStrikerCollision(Table.RedStrikerState, StringTable.GetString98());
            CheckStrikerCollision(Table.BlueStrikerState, StringTable.GetString96());
            
            // Check if puck is settled and reset if it's been settled for too long
            CheckForResettlement();

            // Reset after goal with delay
            if (puck.GoalScored && Game.GameTime - puck.Timer > 1500)
            {
                ResetPuck(true);
            }
        }

        /// <summary>
        /// Single goal path — increments score, checks win, shows notification with correct color.
        /// </summary>
        private void ScoreGoal(string team)
        {
            if (team == StringTable.GetString98())
            {
                // Any team other than the red string counts for blue.
                Table.RedScore++;
            }
            else
            {
                Table.BlueScore++;
            }

            // Restamped so the reset delay starts at the goal.
            Table.PuckState.Timer = Game.GameTime;
            PlaySfx(StringTable.GetString99());
            Notification.Show(string.Format(StringTable.GetString100(),
                team == StringTable.GetString98() ? StringTable.GetString102() : StringTable.GetString101(),
                team.ToUpper(), Table.RedScore, Table.BlueScore), false);

            // A match ends at TotalPucks goals, checked after each goal.
            if (Table.RedScore >= Config.TotalPucks || Table.BlueScore >= Config.TotalPucks)
            {
                AirHockeyMain.Instance?.OnMatchEnded(Table);
            }
        }

        public void CheckStrikerCollision(AirHockeyTable.EntityState striker, string team)
        {
            var puck = Table.PuckState;
            // Calculate distance
            Vector2 collisionVec = puck.Position - striker.Position;
            float distance = Utils.Length(collisionVec);
            
            // Prevent division by zero
            if (distance < 0.0001f) return;
            
            float collisionThreshold = Config.StrikerRadius + Config.PuckRadius; // Sum of radii
            
            if (distance < collisionThreshold)
            {
                // Normalize collision vector
                Vector2 normal = collisionVec / distance;
                
                // Move puck away from striker
                float overlap = collisionThreshold - distance;
                // Pushes the puck out to exact contact before the velocity change.
                puck.Position += normal * overlap;
                
                // Reflect velocity based on relative velocity along normal
                float relVelocity = Utils.Dot(puck.Velocity - striker.Velocity, normal);
                
                // Skip if already moving apart
                if (relVelocity > 0) return;
                
                // Apply impulse with damping
                float impulseMagnitude = -Config.PuckStrikerVelocityDamping * relVelocity;
                
                puck.Velocity += normal * impulseMagnitude;
                PlaySfx(StringTable.GetString103());
            }
        }
        
        /// <summary>
        /// Checks if puck rests in a corner or in the middle band that neither striker can reach.
        /// </summary>
        private bool IsPuckNearTableEdge()
        {
            var puck = Table.PuckState;
            
            float tolerance = 0.02f; // Small tolerance for edge detection
            // Corner: near an end edge and a side edge at once, within 0.02 m.
            bool cornerStuck =
                // Near left or right edge
                ((puck.Position.X > AirHockeyTable.PlayMaxX - Config.PuckRadius - tolerance ||
                 puck.Position.X < AirHockeyTable.PlayMinX + Config.PuckRadius + tolerance)) &&
                // Near either top or bottom edge
                ((puck.Position.Y > AirHockeyTable.PlayMaxY - Config.PuckRadius - tolerance ||
                 puck.Position.Y < AirHockeyTable.PlayMinY + Config.PuckRadius + tolerance));

            // Middle band beyond the reach of both strikers
            float contactDistance = Config.StrikerRadius + Config.PuckRadius;
            bool outOfStrikerReach =
                puck.Position.X > AirHockeyTable.PlayMinX + Config.StrikerMaxMove + contactDistance &&
                puck.Position.X < AirHockeyTable.PlayMaxX - Config.StrikerMaxMove - contactDistance;
                 
            return cornerStuck || outOfStrikerReach;
        }
        
        /// <summary>
        /// Monitors puck velocity and position to detect stuck conditions and force resettlement.
        /// </summary>
        private void CheckForResettlement()
        {
            var puck = Table.PuckState;
            
            // Don't check during goal scenarios
            if (puck.GoalScored)
            {
                settledSinceTime = 0; // Reset counter during goals
                return;
            }
            
            // Check for low velocity (likely stuck)
            bool lowVelocity = Utils.Length(puck.Velocity) < SettleThreshold;
            
            // Check if it's in a position where it gets stuck
            bool nearEdge = IsPuckNearTableEdge();
            
            if (lowVelocity && nearEdge)
            {
                // If this is the first time detecting this condition, start timing
                if (settledSinceTime == 0)
                {
                    settledSinceTime = Game.GameTime;
                }
                // If it's been in this condition for the specified time, reset
                else if (Game.GameTime - settledSinceTime >= SettleResetMs)
                {
                    ResetPuck(true);
                    settledSinceTime = 0; // Reset timer after applying reset
                    Notification.Show(StringTable.GetString104(), false);
                }
            }
            else
            {
                // Reset timer if puck is moving normally
                settledSinceTime = 0;
            }
        }

        private void PlaySfx(string type)
        {
            // Any sound is skipped within 80 ms of the previous one, so a goal sound can drop
            // right after a bounce.
            if (Game.GameTime - lastHitSfxTime < 80)
                return;

            lastHitSfxTime = Game.GameTime;

            if (type == StringTable.GetString99())
            {
                Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, StringTable.GetString105(), StringTable.GetString106(), true);
            }
            else if (type == StringTable.GetString103())
            {
                Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, StringTable.GetString107(), StringTable.GetString108(), true);
            }
            else if (type == StringTable.GetString97())
            {
                Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, StringTable.GetString109(), StringTable.GetString108(), true);
            }
        }

        public void RenderProps()
        {
            // Render puck (raised at puck world position)
            if (PuckProp != null && PuckProp.Exists())
            {
                var puckWorld = Table.GetWorldCoordsFromTable(Table.PuckState.Position);
                // Optional small bob
                float bob = (float)(Math.Sin(Game.GameTime / 250.0) + 1.0) * 0.001f;
                PuckProp.Position = new Vector3(puckWorld.X, puckWorld.Y, puckWorld.Z + 0.050f + bob);
            }

            // Render red striker
            if (RedStrikerProp != null && RedStrikerProp.Exists())
            {
                var redWorld = Table.GetWorldCoordsFromTable(Table.RedStrikerState.Position);
                // If no player assigned, sink striker slightly into the table as waiting indicator
                float redSink = Table.RedPlayerId.HasValue ? 0f : -0.25f;
                RedStrikerProp.Position = new Vector3(redWorld.X, redWorld.Y, redWorld.Z + 0.050f + redSink);
            }

            // Render blue striker
            if (BlueStrikerProp != null && BlueStrikerProp.Exists())
            {
                var blueWorld = Table.GetWorldCoordsFromTable(Table.BlueStrikerState.Position);
                float blueSink = Table.BluePlayerId.HasValue ? 0f : -0.25f;
                BlueStrikerProp.Position = new Vector3(blueWorld.X, blueWorld.Y, blueWorld.Z + 0.050f + blueSink);
            }
        }
    }
    #endregion
}
