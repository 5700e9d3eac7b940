/*
 * Hierarchical timing wheel. A 256-slot near wheel holds nodes due within the current 256-tick
 * window. Four 64-slot levels each cover 6 more bits of the 32-bit tick count for later nodes. Add
 * files a node relative to the current tick. Update advances one tick, re-files the due
 * higher-level slot through AddNode when lower bits roll over, then drains the near slot for the
 * new tick and returns its session ids.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Core
{
    public const int TimeNearShift = 8;
    public const int TimeNear = 1 << TimeNearShift;
    public const int TimeNearMask = TimeNear - 1;
    public const int TimeLevelShift = 6;
    public const int TimeLevel = 1 << TimeLevelShift;
    public const int TimeLevelMask = TimeLevel - 1;

    public static TimerObj Create()
    {
        TimerObj timer = new TimerObj();
        timer.near = new LinkedList<TimerNode>[TimeNear];
        for (int i = 0; i < TimeNear; i++)
            timer.near[i] = new LinkedList<TimerNode>();
        timer.t = new LinkedList<TimerNode>[4][];
        for (int i = 0; i < 4; i++)
            timer.t[i] = new LinkedList<TimerNode>[TimeLevel];
        for (int i = 0; i < timer.t.Length; i++)
        {
            for (int j = 0; j < TimeLevel; j++)
                timer.t[i][j] = new LinkedList<TimerNode>();
        }
        return timer;
    }

    public static void Add(TimerObj timer, uint sessionId, uint time)
    {
        TimerNode node = new TimerNode();
        // A zero delay becomes one tick. The current tick's near slot has already been drained, so
        // a node placed there would otherwise wait a full wrap.
        if (time == 0)
            time = 1;
        node.session = sessionId;
        node.expire = time + timer.time;

        AddNode(timer, node);
    }

    static void AddNode(TimerObj timer, TimerNode timerNode)
    {
        uint expire = timerNode.expire;
        uint time = timer.time;
        // Equal upper 24 bits put the node in the near wheel. For example, time 0x105 and expire
        // 0x1F0 go to near slot 0xF0.
        if ((expire | TimeNearMask) == (time | TimeNearMask))
        {
            timer.near[(int)expire & TimeNearMask].AddLast(timerNode);
            return;
        }

        int i;
        uint mask = TimeNear << TimeLevelShift;
        // Finds the lowest level whose window holds expire; if none of the first three match, i
        // ends at 3. For example, time 0x105 and expire 0x305 land in level 0, slot (0x305 >> 8) &
        // 63 = 3.
        for (i = 0; i < 3; i++)
        {
            if ((expire | (mask - 1)) == (time | (mask - 1)))
                break;
            mask <<= TimeLevelShift;
        }

        timer.t[i][((int)expire >> (TimeNearShift + i * TimeLevelShift)) & TimeLevelMask].AddLast(timerNode);
    }

    static void MoveList(TimerObj timer, int level, uint idx)
    {
        LinkedList<TimerNode> timerNodeList = timer.t[level][(int)idx];
        // Each node is re-filed against the current time, so it drops to a lower level or into the
        // near wheel.
        foreach (var timerNode in timerNodeList)
        {
            AddNode(timer, timerNode);
        }
        timerNodeList.Clear();
    }

    static void Shift(TimerObj timer)
    {
        int mask = TimeNear;
        uint time = ++timer.time;
        // When the 32-bit counter wraps to 0, the top level's slot 0 is re-filed.
        if (time == 0)
        {
            MoveList(timer, 3, 0);
        }
        else
        {
            uint ct = time >> TimeNearShift;
            int i = 0;
            // Climbs while the current level's lower bits are all zero, and re-files the first
            // nonzero slot it finds. For example, time 0x300 has low 8 bits of zero, giving level
            // 0, slot 3.
            while ((time & (mask - 1)) == 0)
            {
                uint idx = ct & TimeLevelMask;
                if (idx != 0)
                {
                    MoveList(timer, i, idx);
                    break;
                }
                mask <<= TimeLevelShift;
                ct >>= TimeLevelShift;
                ++i;
            }
        }
    }

    static void DispatchList(TimerNode[] timerNodes, List<uint> sessions)
    {
        foreach (var t in timerNodes)
        {
            sessions.Add(t.session);
        }
    }

    static List<uint> Execute(TimerObj timer)
    {
        uint idx = timer.time & TimeNearMask;
        List<uint> sessions = new List<uint>();
        while (timer.near[(int)idx].Count > 0)
        {
            // The slot is copied and cleared before its session ids are collected.
            TimerNode[] current = timer.near[(int)idx].ToArray();
            timer.near[(int)idx].Clear();
            DispatchList(current, sessions);
        }
        return sessions;
    }

    public static List<uint> Update(TimerObj timer)
    {
        // The tick advances before the drain, so a node due at tick T is returned by the Update
        // that moves the counter to T.
        Shift(timer);
        return Execute(timer);
    }
}
