namespace TransitionCommon
{
    /// <summary>
    /// One step of a TransitionSequence.
    /// </summary>
    public class TransitionSequenceItem
    {
        public string Name { get; set; }
        public int Delay { get; set; }
        public TransitionCommandType CommandType { get; set; }
    }
}
