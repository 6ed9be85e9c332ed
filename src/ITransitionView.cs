namespace TransitionCommon
{
    /// <summary>
    /// A view that takes part in transitions. Office2010ControlBase implements it; nothing calls
    /// a member through it.
    /// </summary>
    public interface ITransitionView
    {
    }

    public interface ITransitionViewPassive
    {
    }
}
