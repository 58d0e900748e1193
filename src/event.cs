
/*
 * Process status values and the delegate signature for process statistics update events.
 */
namespace SolneZo
{
    public enum ProcessStatusType
    {
        Normal,
        Hung,
        Caton
    }

    public delegate void StatUpdateEventHandler(object sender, ProcessStatUpdateArgs e);
}
