namespace Battle
{
    /// <summary>
    /// Animation clip names shared by the behaviours.
    /// </summary>
    public static class Anim
    {
        public const string stand = "stand";
        public const string stand1 = "stand1";
        public const string stand2 = "stand2";
        public const string run = "run";
    }
}
