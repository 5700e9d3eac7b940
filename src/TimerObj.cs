/*
 * Data holders for Core's timing wheel: nodes carrying a due tick and a session id, and the
 * wheel's counter and slot lists.
 */
using System.Collections.Generic;

public class TimerNode
{
    public uint expire;
    public uint session;
}

public class TimerObj
{
    public uint time;
    public uint startTime;
    public ulong current;

    public LinkedList<TimerNode>[] near;
    public LinkedList<TimerNode>[][] t;
}
