/*
 * The two kinds of step a TransitionSequenceItem can hold.
 */
namespace TransitionCommon
{
    public enum TransitionCommandType
    {
        Activate,
        Animate
    }
}
