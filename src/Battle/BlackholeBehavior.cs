/*
 * Acts as a black hole that, every timeInterval seconds, finds opposing land and hero units within
 * exploseRange of its current position. It tags each one with a one-second Blackhole buff that
 * carries blackholeGravity and names this unit as the source. A target already held by another
 * hole switches to this one only if this hole is nearer. Only units lighter than the gravity are
 * caught, and BlackholeTractionBehavior on the target then does the pulling.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Battle
{
    public class BlackholeBehavior : UnitBehavior
    {
        [NonSerialized]
        public float exploseRange;
        [NonSerialized]
        public float blackholeGravity;
        public UnitId SourceUnit;
        private float time;
        private float timeInterval;
        private Unit host;

        private Vector3 center;
        public void Awake()
        {
            host = GetComponent<Unit>();

        }

        void Update()
        {
            if (BattleAgent.Instance.PauseBehaviour)
                return;
            if (isPause)
                return;
            UpdateBlackhole();
        }

        public bool UpdateBlackhole()
        {
            time += Time.deltaTime;
            if (time >= timeInterval)
            {
                center = transform.position;
                time = 0;
                var contraryTeam = host.unitTeam == UnitTeam.Enemy ? UnitTeam.Friend : UnitTeam.Enemy;
                var units = UnitMgr.Instance.FindUnits(contraryTeam, UnitTag.Land, UnitTag.Hero, TargetRule.None, exploseRange, center);
                if (units.Count == 0)
                    return true;
                foreach (var unit in units)
                {
                    var buffMgr = unit.unit.GetComponent<BuffMgr>();
                    // When two holes compete, horizontal distances decide. The other hole keeps
                    // the target only if it is strictly closer, so a tie goes to this hole.
                    if (buffMgr.blackholeSource!=null && buffMgr.blackholeSource != host.UnitId)
                    {// 吸附目标已经有黑洞BUFF, 根据距离判断哪个近
                        Vector2 sourcePos = Util.ToVector2(buffMgr.blackholeSource.unit.transform.position);
                        Vector2 pos = Util.ToVector2(host.transform.position);
                        Vector2 targetPos = Util.ToVector2(unit.unit.transform.position);
                        if (Vector2.Distance(sourcePos, targetPos) < Vector2.Distance(pos, targetPos))
                            continue;
                    }
                    // Units without an Attr component are never caught. Weight must be strictly
                    // below the gravity: weight 50 against gravity 60 is caught, but weight 60 is
                    // not.
                    if (unit.unit.TryGetComponent<Attr>(out var attr) && attr.weight < blackholeGravity)
                    {
                        var buffArgs = new BuffArgs
                        {
                            duration = 1,
                            type = BuffType.Blackhole,
                            value = blackholeGravity,
                        };
                        buffMgr.AddBuff(buffArgs, host.UnitId);

                    }
                }
            }

            return true;
        }
    }
}
