/*
 * Static scheduler over the Core timing wheel, ticking 100 times per second. Timeout registers a
 * callback owned by an object and returns its session id. Update turns elapsed seconds into whole
 * 0.01-second ticks and advances the wheel one tick at a time. Each due callback whose owner is
 * still registered is called, and rescheduled while it returns true. Stop, StopAll and CancelId
 * leave wheel nodes in place, and those nodes are dropped when they come due.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public static class Timer
{
    public class TimerData
    {
        public long id;
        public Func<object[], bool> func; // func接受args，返回true继续循环，返回false停止循环
        /// <summary>
        /// Scheduler time at registration. Repeats are computed from it, not from the previous run,
        /// so they do not drift.
        /// </summary>
        public float start;
        /// <summary>
        /// Runs scheduled so far; the next run is due at start + tick × interval.
        /// </summary>
        public uint tick;
        public float interval;
        public object[] args;
    }

    /// <summary>
    /// Ids start at 1 after the first increment, so 0 never names an owner, and CancelId relies on
    /// that.
    /// </summary>
    static long objectId = 0;
    static TimerObj timer = Core.Create();
    static uint sessionId = 0;
    /// <summary>
    /// Kept in both directions: owner to id for registration and Stop, id to owner for the due
    /// check in Update.
    /// </summary>
    static Dictionary<object, long> objects = new Dictionary<object, long>();
    static Dictionary<long, object> objectDict = new Dictionary<long, object>();
    static Dictionary<uint, TimerData> session = new Dictionary<uint, TimerData>();

    static float time = 0;
    /// <summary>
    /// Ticks per second; one tick is 0.01 s.
    /// </summary>
    const int precision = 100;

    static float tickTime;

    static long GetObjId(object obj)
    {
        long id;
        if (objects.TryGetValue(obj, out id))
            return id;

        objectId++;

        objects[obj] = objectId;

        objectDict[objectId] = obj;

        return objectId;
    }

    static uint AddTimer(uint ti)
    {
        // A free current value is used as is; Timeout then stores it, so the next call steps past
        // it.
        while (session.ContainsKey(sessionId))
        {
            sessionId = (sessionId + 1) & uint.MaxValue; // sessionId++
        }
        Core.Add(timer, sessionId, ti);
        return sessionId;
    }
    /// <summary>
    /// 添加一次性定时器 ti 为单位秒，参数args会改变GC
    /// </summary>
    public static uint Timeout(object obj, Func<object[], bool> func, float ti, params object[] args)
    {
        // 1.5 s becomes 150 ticks; anything under 0.01 s floors to 0 and Core.Add raises it to 1.
        uint sessionId = AddTimer((uint)Mathf.FloorToInt(ti * precision));
        long objId = GetObjId(obj);
        session[sessionId] = new TimerData { id = objId, func = func, start = time, interval = ti, args = args, tick = 1 };
        return sessionId;
    }

    public static void CancelId(object obj, uint id)
    {
        // The id and its owner must still be registered, or the indexers throw. Nothing changes
        // unless obj owns the timer.
        var clock = session[id];
        if (objectDict[clock.id] == obj)
        {
            clock.func = null;
            clock.id = 0;
            clock.args = null;
            clock.interval = 0;
        }
        // The session stays until its wheel node comes due and is dropped for having no owner, so
        // its id is not handed out again while that node is still in the wheel.
    }

    public static void Stop(object obj)
    {
        long id;
        if (objects.TryGetValue(obj, out id))
        {
            // The owner's sessions stay in the dictionary until they come due and find no owner.
            objects.Remove(obj);
            objectDict.Remove(id);
        }
    }

    public static void StopAll()
    {
        objects.Clear();
        objectDict.Clear();
    }

    public static void Update(float elapse)
    {
        // For example, time 0.123 and elapse 0.05 give old 12 and new 17, which is 5 ticks.
        int old = Mathf.FloorToInt(time * precision);
        float newTime = time + elapse;
        int _new = Mathf.FloorToInt(newTime * precision);
        int additional = _new - old;

        float elapse2 = 0.01f;
        for (int i = 0; i < additional; i++)
        {
            // time is set to newTime after the loop, so per-tick float steps do not accumulate
            // error.
            time += elapse2;

            List<uint> timers = Core.Update(timer);

            for (int j = 0; j < timers.Count; j++)
            {
                var sessionId = timers[j];
                if (!session.TryGetValue(sessionId, out TimerData clock))
                    continue;
                if (objectDict.TryGetValue(clock.id, out var obj))
                {
                    if (clock.func(clock.args)) // func返回true继续循环
                    {
                        clock.tick++;
                        // For example, start 0 and interval 0.5 at tick 2 put the next run at 1.0;
                        // the delay is measured from the current time.
                        float nextTi = clock.start + clock.tick * clock.interval;
                        Core.Add(timer, sessionId, (uint)Mathf.Max(0, Mathf.FloorToInt((nextTi - time) * precision)));
                    }
                    else
                        session.Remove(sessionId);
                }
                else
                    session.Remove(sessionId);
            }
        }

        time = newTime;
    }
}
