/// <summary>
/// Button whose press asks RateController to start voting right away.
/// </summary>
public class RateButton : AbstractButton
{
    protected override void ButtonAction()
    {
        SingletonMonoBehaviour<RateController>.Instance.VotingNow();
    }
}
