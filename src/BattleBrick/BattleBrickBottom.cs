/*
 * Floor trigger: each ball entering it gets HitBottom, and its position is offered to the manager
 * as the turret's next drop point.
 */
using UnityEngine;

namespace BattleBrick
{
    public class BattleBrickBottom : MonoBehaviour
    {
        private void OnTriggerEnter2D(Collider2D other)
        {
            var ball = other.gameObject.GetComponent<BattleBrickBall>();

            if (ball != null)
            {
                ball.HitBottom();
                BattleBrickMgr.Instance.CheckSetFirstDopPos(ball.transform.position);
            }
        }
    }
}
