/*
 * Runs a tower's fire cycle each frame unless the unit is paused or stunned.
 */
namespace Battle{
    public class BlackhouseBehavior:TowerFireBehavior
    {
        public override void Update()
        {
            if (Pause())
            {
                return;
            }
            if (UpdateStun())
            {
                return;
            }
            UpdateTowerFire();
        }
    }
}
