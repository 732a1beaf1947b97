namespace EvtaTix.Match.Core
{
    /// <summary>
    /// A blocker lit by a match next to it (or a bonus). Once every lighthouse on the board is
    /// lit, the board collects them all.
    /// </summary>
    public class LighthouseBlocker : BoardBaseObject
    {
        private bool _isOn;

        public override void Init(Board board, BoardPieceInfo info, bool placeholder = false)
        {
            _isOn = false;
            base.Init(board, info, placeholder);
        }

        public override void Matched(bool isAdjacentMatch = false, float visualDelay = 0f)
        {
            if (_isOn || IsDestroyed || GameBoard == null)
            {
                return;
            }

            _isOn = true;
            SingletonGameObject<VFXManager>.Instance.InitLighthouseEffect(transform);
            GameBoard.RegisterLighthouseOn(this, visualDelay);
        }

        public void CollectBlocker(float delay)
        {
            float burst = SingletonGameObject<VFXManager>.Instance.InitLighthousesBurst(transform.position, delay);
            RaiseCollectionEvent(delay + burst);
            base.Matched(false, delay + burst);
        }
    }
}
