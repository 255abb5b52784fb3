/*
 * Moves a computer-controlled air hockey striker, one Update call per frame per table. Update
 * looks up the difficulty profile and refreshes a delayed snapshot of the puck at the profile's
 * reaction interval. It predicts where that snapshot will cross an intercept line with
 * PredictInterceptPoint, then picks one of three string-named states. It turns the state's target
 * into a smoothed, clamped striker move. Memory between frames lives in an AIBrain per table, kept
 * in a static dictionary; Reset drops it so the next Update starts fresh.
 */
namespace AirHockeySP
{
    using System;
    using System.Collections.Generic;
    using GTA.Math;
    using Localization;

    public static class AIController
    {
        /// <summary>
        /// One generator shared by every table, used for the feint roll, aim scatter and the
        /// drifting position offset.
        /// </summary>
        private static readonly Random _random = new Random();

        /// <summary>
        /// Tuning for one difficulty. Skill scales top speed, ReactionTime is seconds between puck
        /// snapshots, and DefenseRange and ThreatRange are compared with a predicted time and a
        /// distance. PredictionBounces is how many wall reflections the prediction traces.
        /// </summary>
        private class AIProfile
        {
            public float Skill;
            public float ReactionTime;
            public float DefenseRange;
            public int PredictionBounces;
            public float AimJitter;
            public float PositionJitter;
            public float ThreatRange;
            public float ShotCooldown;
            public float ResponseSpeed;
            public float LateralOffset;
            public float ChaseThreshold;
            public float FeintChance;

            /// <summary>
            /// Builds a new profile on each call. Amateur and Professional have their own cases,
            /// and every other level falls to the default case, which has the shortest reaction
            /// time and zero feint chance.
            /// </summary>
            public static AIProfile ForDifficulty(Config.AIDifficultyLevel level)
            {
                switch (level)
                {
                    case Config.AIDifficultyLevel.Amateur:
                        return new AIProfile
                        {
                            Skill = 0.55f,
                            ReactionTime = 0.32f,
                            DefenseRange = 0.45f,
                            PredictionBounces = 0,
                            AimJitter = 0.32f,
                            PositionJitter = 0.07f,
                            ThreatRange = 0.35f,
                            ShotCooldown = 0.85f,
                            ResponseSpeed = 6f,
                            LateralOffset = 0.05f,
                            ChaseThreshold = 0.25f,
                            FeintChance = 0.25f
                        };

                    case Config.AIDifficultyLevel.Professional:
                        return new AIProfile
                        {
                            Skill = 0.80f,
                            ReactionTime = 0.16f,
                            DefenseRange = 0.75f,
                            PredictionBounces = 1,
                            AimJitter = 0.14f,
                            PositionJitter = 0.035f,
                            ThreatRange = 0.5f,
                            ShotCooldown = 0.55f,
                            ResponseSpeed = 11f,
                            LateralOffset = 0.12f,
                            ChaseThreshold = 0.35f,
                            FeintChance = 0.08f
                        };

                    default:
                        return new AIProfile
                        {
                            Skill = 0.9325f,
                            ReactionTime = 0.0525f,
                            DefenseRange = 1.08f,
                            PredictionBounces = 2,
                            AimJitter = 0.027f,
                            PositionJitter = 0.006f,
                            ThreatRange = 0.55f,
                            ShotCooldown = 0.28f,
                            ResponseSpeed = 16.5f,
                            LateralOffset = 0.153f,
                            ChaseThreshold = 0.4f,
                            FeintChance = 0f
                        };
                }
            }
        }

        /// <summary>
        /// Per-table memory: the puck snapshot and its refresh timer, time in the current state,
        /// the drift offset and its timer, the shot cooldown, and whether the current attack is a
        /// feint. State starts as the GetString120 value, the same fallback Update picks when
        /// nothing else applies.
        /// </summary>
        private class AIBrain
        {
            public float ReplanTimer;
            public Vector2 SnapshotPuckPosition;
            public Vector2 SnapshotPuckVelocity;
            public float StateTime;
            public float JitterTimer;
            public Vector2 JitterOffset;
            public float CooldownTimer;
            public bool Feinting;
            public string State = StringTable.GetString120();
        }

        /// <summary>
        /// Keyed by table reference; an entry lives until Reset removes it.
        /// </summary>
        private static readonly Dictionary<AirHockeyTable, AIBrain> _brains
            = new Dictionary<AirHockeyTable, AIBrain>();

        /// <summary>
        /// A new brain has all timers at zero, so the first Update for a table takes a puck
        /// snapshot at once.
        /// </summary>
        private static AIBrain GetBrain(AirHockeyTable table)
        {
            AIBrain brain;
            if (!_brains.TryGetValue(table, out brain))
            {
                brain = new AIBrain();
                _brains[table] = brain;
            }
            return brain;
        }

        /// <summary>
        /// Removing the entry is enough to clear snapshot, cooldown and state, since GetBrain
        /// builds a new brain on the next Update.
        /// </summary>
        public static void Reset(AirHockeyTable t)
        {
            _brains.Remove(t);
        }

        public static void Update(AirHockeyTable table, string aiTeam, float dt)
        {
            // The striker is moved only while the table's game state equals the GetString95 value;
            // otherwise it is left untouched.
            if (table == null || table.GameState != StringTable.GetString95())
            {
                return;
            }

            AIBrain brain = GetBrain(table);
            AIProfile profile = AIProfile.ForDifficulty(Config.AIDifficulty);

            // A team equal to GetString98 drives the red striker; any other value drives the blue
            // one.
            AirHockeyTable.EntityState aiState = aiTeam == StringTable.GetString98()
                ? table.RedStrikerState
                : table.BlueStrikerState;
            AirHockeyTable.EntityState puckState = table.PuckState;

            float moveSpeed = Config.StrikerMaxSpeed * profile.Skill;

            float minX;
            float maxX;
            // The red band starts one radius inside the negative table end and reaches
            // StrikerMaxMove inward, less one radius; blue is its mirror at the positive end. For
            // example, TableLength 2, StrikerMaxMove 0.8 and radius 0.05 give red -0.95 to -0.25.
            if (aiTeam == StringTable.GetString98())
            {
                minX = -Config.TableLength / 2f + Config.StrikerRadius;
                maxX = -Config.TableLength / 2f + Config.StrikerMaxMove - Config.StrikerRadius;
            }
            else
            {
                minX = Config.TableLength / 2f - Config.StrikerMaxMove + Config.StrikerRadius;
                maxX = Config.TableLength / 2f - Config.StrikerRadius;
            }
            float minY = -(Config.TableWidth / 2f - Config.StrikerRadius);
            float maxY = Config.TableWidth / 2f - Config.StrikerRadius;

            float restX = aiTeam == StringTable.GetString98()
                ? AirHockeyTable.PlayMinX + Config.StrikerRadius + 0.05f
                : AirHockeyTable.PlayMaxX - Config.StrikerRadius - 0.05f;

            // The shot aims at the opposite end of the play area.
            float attackGoalX = aiTeam == StringTable.GetString98()
                ? AirHockeyTable.PlayMaxX
                : AirHockeyTable.PlayMinX;

            // The live puck is read only when this timer runs out, so between refreshes the AI
            // plans on stale data. With ReactionTime 0.32 it sees the puck about three times a
            // second.
            brain.ReplanTimer -= dt;
            if (brain.ReplanTimer <= 0f)
            {
                brain.SnapshotPuckPosition = puckState.Position;
                brain.SnapshotPuckVelocity = puckState.Velocity;
                brain.ReplanTimer = profile.ReactionTime;
            }

            Vector2 puckPos = brain.SnapshotPuckPosition;
            Vector2 puckVel = brain.SnapshotPuckVelocity;

            // A puck whose X speed toward this side is 0.05 or less counts as not incoming.
            bool puckComingToAI = aiTeam == StringTable.GetString98()
                ? puckVel.X < -0.05f
                : puckVel.X > 0.05f;

            float interceptX = puckComingToAI
                ? restX + (aiTeam == StringTable.GetString98() ? 0.25f : -0.25f)
                : 0f;

            Vector2 predicted;
            float leadTime;
            predicted = PredictInterceptPoint(
                puckPos,
                puckVel,
                interceptX,
                profile.PredictionBounces,
                out leadTime);

            // The prediction already clamps Y to the play area less the puck radius; this clamp
            // keeps it within the full table width.
            predicted = new Vector2(
                predicted.X,
                Utils.Clamp(
                    predicted.Y,
                    -Config.TableWidth / 2f,
                    Config.TableWidth / 2f));

            brain.StateTime += dt;
            // The cooldown counts down but never below zero.
            brain.CooldownTimer = Math.Max(0f, brain.CooldownTimer - dt);

            // The own half is judged by the sign of X. The distance to the own goal is measured
            // from the back edge of the striker band, not from the table end.
            bool puckInZone = aiTeam == StringTable.GetString98() ? puckPos.X < 0f : puckPos.X > 0f;
            float distToOwnGoal = aiTeam == StringTable.GetString98()
                ? Math.Abs(puckPos.X - minX)
                : Math.Abs(maxX - puckPos.X);

            string newState;
            // The GetString119 state wins while a goal is flagged and holds for 0.35 s after it
            // was entered. An incoming puck predicted to arrive within DefenseRange seconds leads
            // to GetString121 only when the conditions below hold; otherwise it leads to
            // GetString120.
            if (puckState.GoalScored || (brain.State == StringTable.GetString119() && brain.StateTime <= 0.35f))
            {
                newState = StringTable.GetString119();
            }
            else if (puckComingToAI && leadTime < profile.DefenseRange)
            {
                // The threat conditions are: the puck is in the own half, within ThreatRange of
                // the back edge, and the shot cooldown has finished.
                if (puckInZone && distToOwnGoal < profile.ThreatRange
                    && brain.CooldownTimer <= 0f)
                {
                    newState = StringTable.GetString121();
                }
                else
                {
                    newState = StringTable.GetString120();
                }
            }
            else if (puckInZone && Math.Abs(puckVel.X) < profile.ChaseThreshold
                && brain.CooldownTimer <= 0f)
            {
                newState = StringTable.GetString121();
            }
            else
            {
                newState = StringTable.GetString120();
            }

            // The feint is rolled once on entering GetString121, so it stays fixed for that whole
            // approach.
            if (newState != brain.State)
            {
                brain.State = newState;
                brain.StateTime = 0f;
                if (newState == StringTable.GetString121() && profile.FeintChance > 0f)
                {
                    brain.Feinting = _random.NextDouble() < profile.FeintChance;
                }
                else
                {
                    brain.Feinting = false;
                }
            }

            Vector2 targetPos;
            float speedScale = 1.0f;

            if (brain.State == StringTable.GetString121())
            {
                // Aim to the side of the goal centre opposite the puck's Y. With Skill 0.8 the
                // offset is 0.11 × (0.55 + 0.32) = 0.0957.
                float chargeY = (puckPos.Y >= 0f ? -1f : 1f)
                    * 0.11f
                    * (0.55f + 0.4f * profile.Skill);

                if (brain.Feinting)
                {
                    // A feint aims one striker radius beyond the edge of the goal mouth instead.
                    chargeY = (puckPos.Y >= 0f ? -1f : 1f)
                        * (Config.GoalWidth / 2f + Config.StrikerRadius);
                }

                Vector2 goalTarget = new Vector2(
                    attackGoalX,
                    chargeY);

                Vector2 hitDir = Utils.Normalize(goalTarget - puckPos);
                float contactDistance = 0.135f;

                // The contact point sits 0.135 behind the puck on the line to the aim point, so
                // driving through it pushes the puck toward that aim. It is then scattered by up
                // to half of AimJitter on each axis.
                Vector2 attackPos = puckPos - hitDir * contactDistance;
                attackPos += new Vector2(
                    ((float)_random.NextDouble() - 0.5f) * profile.AimJitter,
                    ((float)_random.NextDouble() - 0.5f) * profile.AimJitter);

                targetPos = attackPos;
                speedScale = 1.0f;

                // Within 0.06 of the contact point the strike fires. The target moves 0.25 past it
                // along the shot line, at 1.15 speed or 0.6 for a feint. The cooldown starts, and
                // the state switches straight to GetString119 with its timer reset.
                if (Utils.Length(attackPos - aiState.Position) < 0.06f)
                {
                    targetPos = attackPos + hitDir * 0.25f;
                    speedScale = brain.Feinting ? 0.6f : 1.15f;
                    brain.CooldownTimer = profile.ShotCooldown;
                    brain.State = StringTable.GetString119();
                    brain.StateTime = 0f;
                }
            }
            else if (brain.State == StringTable.GetString119())
            {
                // Retreat to 0.18 in front of the band's back edge, following the puck's Y at 40%.
                float moveBack = aiTeam == StringTable.GetString98()
                    ? minX + 0.18f
                    : maxX - 0.18f;
                targetPos = new Vector2(moveBack, puckPos.Y * 0.4f);
                speedScale = 0.9f;

                // StateTime is not reset here, so the next frame's state selection decides afresh.
                if (brain.StateTime > 0.35f)
                {
                    brain.State = StringTable.GetString120();
                }
            }
            else
            {
                // Defend 0.12 in front of the back edge.
                float defendX = aiTeam == StringTable.GetString98()
                    ? minX + 0.12f
                    : maxX - 0.12f;

                // An incoming puck is met at its predicted Y; otherwise the striker shadows 60% of
                // the puck's Y.
                float defendY = puckComingToAI
                    ? predicted.Y
                    : puckPos.Y * 0.6f;

                float panicOffset = 0f;
                // A fast incoming puck (X speed above 2.5) makes the striker step LateralOffset
                // toward the centre line. The sign flips per team so both move toward the middle.
                if (puckComingToAI && Math.Abs(puckVel.X) > 2.5f)
                {
                    panicOffset = (aiTeam == StringTable.GetString98() ? 1f : -1f)
                        * profile.LateralOffset;
                }

                targetPos = new Vector2(defendX + panicOffset, defendY);
                speedScale = 0.85f;
            }

            // The drift offset is re-rolled every 0.25 to 0.6 s, each axis uniform within plus or
            // minus half of PositionJitter.
            brain.JitterTimer -= dt;
            if (brain.JitterTimer <= 0f)
            {
                brain.JitterTimer = 0.25f + (float)_random.NextDouble() * 0.35f;
                brain.JitterOffset = new Vector2(
                    ((float)_random.NextDouble() - 0.5f) * profile.PositionJitter,
                    ((float)_random.NextDouble() - 0.5f) * profile.PositionJitter);
            }

            targetPos += brain.JitterOffset;
            // Clamping after the drift keeps the target inside the striker band and table width.
            targetPos = new Vector2(
                Utils.Clamp(targetPos.X, minX, maxX),
                Utils.Clamp(targetPos.Y, minY, maxY));

            Vector2 toTarget = targetPos - aiState.Position;
            float distToTarget = Utils.Length(toTarget);

            Vector2 targetDir = distToTarget > 0.0001f
                ? toTarget / distToTarget
                : Vector2.Zero;

            float maxSpeedBound = moveSpeed * speedScale;

            // Outside an attack, speed ramps down near the target. The factor is 0.15 at distance
            // zero and 1.0 at 0.15; at 0.075 it is 0.5 × 0.85 + 0.15 = 0.575.
            if (brain.State != StringTable.GetString121() && distToTarget < 0.15f)
            {
                maxSpeedBound *= (distToTarget / 0.15f) * 0.85f + 0.15f;
            }

            // Capping the step at the remaining distance stops the desired velocity from
            // overshooting the target. A zero dt gives zero velocity instead of dividing by zero.
            float maxDisplacement = Math.Min(maxSpeedBound * dt, distToTarget);
            Vector2 desiredVelocity = targetDir * (dt > 0f ? maxDisplacement / dt : 0f);

            // The current velocity is blended toward the desired one by dt × ResponseSpeed, capped
            // at 1. At 60 fps with ResponseSpeed 6 it closes about 10% of the gap per frame.
            float smoothing = Utils.Clamp(dt * profile.ResponseSpeed, 0f, 1f);
            Vector2 desiredDisplacement =
                (aiState.Velocity + (desiredVelocity - aiState.Velocity) * smoothing) * dt;

            Vector2 newPosition = aiState.Position + desiredDisplacement;
            newPosition = new Vector2(
                Utils.Clamp(newPosition.X, minX, maxX),
                Utils.Clamp(newPosition.Y, minY, maxY));
            Vector2 actualDisplacement = newPosition - aiState.Position;

            aiState.Position = newPosition;
            // Velocity is rebuilt from the clamped move, so pressing against a band edge zeroes
            // that component.
            aiState.Velocity = dt > 0f ? actualDisplacement / dt : Vector2.Zero;
        }

        /// <summary>
        /// Traces the puck in straight lines to the vertical line X = targetX. It reflects off the
        /// top and bottom walls up to bouncePasses times, damping velocity at each bounce. It
        /// returns the crossing point and adds up the travel time in estimatedTime.
        /// </summary>
        private static Vector2 PredictInterceptPoint(
            Vector2 puckPos,
            Vector2 puckVel,
            float targetX,
            int bouncePasses,
            out float estimatedTime)
        {
            estimatedTime = 0f;

            float topLimit = AirHockeyTable.PlayMinY + Config.PuckRadius;
            float bottomLimit = AirHockeyTable.PlayMaxY - Config.PuckRadius;

            Vector2 pos = puckPos;
            Vector2 vel = puckVel;

            // A puck nearly still in X, moving away from the line, or already on it (sign 0) gets
            // a fixed 0.6 s estimate and keeps its current Y.
            if (Math.Abs(vel.X) < 0.05f || Math.Sign(targetX - pos.X) != Math.Sign(vel.X))
            {
                estimatedTime = 0.6f;
                return new Vector2(targetX, pos.Y);
            }

            for (int i = 0; i <= bouncePasses; i++)
            {
                // Both this and distToWall are times in seconds, not distances; a negative time
                // means the line is behind the puck.
                float distToTarget = (targetX - pos.X) / vel.X;
                if (distToTarget < 0f)
                {
                    distToTarget = float.PositiveInfinity;
                }

                // A Y speed within ±0.001 counts as no wall ahead.
                float distToWall = float.PositiveInfinity;
                if (vel.Y > 0.001f)
                {
                    distToWall = (bottomLimit - pos.Y) / vel.Y;
                }
                else if (vel.Y < -0.001f)
                {
                    distToWall = (topLimit - pos.Y) / vel.Y;
                }

                // The line is reached before the next wall, so the crossing Y is final apart from
                // a clamp against float error.
                if (distToTarget <= distToWall)
                {
                    estimatedTime += distToTarget;
                    float impactY = pos.Y + vel.Y * distToTarget;
                    return new Vector2(targetX, Utils.Clamp(impactY, topLimit, bottomLimit));
                }
                else if (float.IsInfinity(distToWall))
                {
                    // No wall lies ahead, so the puck keeps its Y all the way to the line.
                    estimatedTime += distToTarget;
                    return new Vector2(targetX, pos.Y);
                }

                // At the wall the Y velocity flips and both components are scaled by the damping
                // factor.
                pos = pos + vel * distToWall;
                vel = new Vector2(vel.X, -vel.Y) * Config.PuckWallVelocityDamping;
                estimatedTime += distToWall;

                // Y is snapped exactly onto the wall it hit, judged by sign, so float drift cannot
                // start the next pass past the wall.
                pos = new Vector2(pos.X, pos.Y > 0f ? bottomLimit : topLimit);
            }

            // With bounce passes used up, the path is extrapolated straight with no more
            // reflections and the result is clamped. A negative time falls back to 0.5 s.
            float remainingTime = (targetX - pos.X) / vel.X;
            if (remainingTime < 0f)
            {
                remainingTime = 0.5f;
            }
            estimatedTime += remainingTime;

            float finalY = pos.Y + vel.Y * remainingTime;
            return new Vector2(targetX, Utils.Clamp(finalY, topLimit, bottomLimit));
        }
    }
}
