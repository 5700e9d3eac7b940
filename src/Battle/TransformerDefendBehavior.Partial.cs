using UnityEngine;

namespace Battle
{
    public partial class TransformerDefendBehavior
    {
        /// <summary>
        /// 变形成机器人: the turret weapon stops and the "torobot" clip plays; its
        /// OnToRobotComplete event ends the transform.
        /// </summary>
        private void ToRobot()
        {
            StartTransform();
            rotate.transform.localRotation = Quaternion.identity;
            anim.TryPlay("torobot");
        }

        /// <summary>
        /// 变形成炮台: the robot weapon stops and the "toturret" clip plays; its
        /// OnToTurretComplete event ends the transform.
        /// </summary>
        private void ToTurret()
        {
            StartTransform();
            anim.TryPlay("toturret");
        }

        /// <summary>
        /// Stops on the spot, drops the current weapon and restarts the form timer.
        /// </summary>
        private void StartTransform()
        {
            if (curWeapon != null && curWeapon.isFiring)
            {
                curWeapon.StopFire();
            }
            curWeapon = null;
            isTransforming = true;
            time = 0;
            idleTime = 0;
            navMeshAgent.isStopped = true;
        }
    }
}
