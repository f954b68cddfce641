/*
 * Flies a helper object in from off screen to carry a RailRoadLog away. It moves to a standard
 * position, then to the log's catch point, and takes the log as a child. It then rises off screen
 * and tells the log to repair. Each stage is a speed-based DOTween move whose OnComplete starts
 * the next one. Every stage reads targetLog, so Activate must run before the chain begins.
 */
namespace Games.Train
{
    using DG.Tweening;
    using UnityEngine;

    public class TrainGyroController : MonoBehaviour
    {
        [SerializeField]
        private Transform standartGyroPos;
        [SerializeField]
        private Transform outScreenGyroPos;
        /// <summary>
        /// This is in units per second, because every tween made here is speed based.
        /// </summary>
        private readonly float gyroSpeed = 7f;
        private RailRoadLog targetLog;

        
        private void Start()
        {
            transform.position = outScreenGyroPos.position;
        }

        public void Activate(RailRoadLog log)
        {
            SoundItemManager.PlaySound("game quadro kvadrokopter_fly");
            targetLog = log;
            // The depth comes from the log's catch point, so the later x/y moves keep the helper
            // at the log's depth.
            transform.position = new Vector3(outScreenGyroPos.position.x, outScreenGyroPos.position.y, log.CatchPoint.position.z);
            transform.DOMove(new Vector3(standartGyroPos.position.x, standartGyroPos.position.y, transform.position.z), gyroSpeed).SetSpeedBased().SetEase(Ease.InOutCubic).OnComplete(ActivateLog);
        }

        private void ActivateLog()
        {
            MoveGyroToLog();
        }

        private void MoveGyroToLog()
        {
            // Drops this handler from the log's click event if it was subscribed; removing a
            // handler that was never added does nothing.
            targetLog.OnLogClick -= MoveGyroToLog;
            targetLog.Deactivate();
            transform.DOMove(new Vector3(targetLog.CatchPoint.position.x, targetLog.CatchPoint.position.y, transform.position.z), gyroSpeed).SetSpeedBased().SetEase(Ease.InOutCubic).OnComplete(CatchLog);
        }

        private void CatchLog()
        {
            // Parenting the log to the helper makes it follow the rise in MoveAwayLog.
            targetLog.transform.parent = transform;
            MoveAwayLog();
        }

        private void MoveAwayLog()
        {
            SoundItemManager.StopSound(SoundItemManager.SoundKeyType.key, "game quadro kvadrokopter_fly", 0f);
            SoundItemManager.PlaySound("game quadro kvadrokopter_fly");
            transform.DOMoveY(outScreenGyroPos.position.y, gyroSpeed).SetSpeedBased().SetDelay(1).SetEase(Ease.InCubic).OnComplete(MoveAwayLogComplete);
        }

        private void MoveAwayLogComplete()
        {
            SoundItemManager.StopSound(SoundItemManager.SoundKeyType.key, "game quadro kvadrokopter_fly", 0.5f);
            targetLog.Repair(false);
        }
    }
}
