/*
 * Performance issue kinds, each a distinct bit so they can be OR-combined; NoIssue means no bit
 * set.
 */
namespace SolneZo.src
{
    public enum PerformanceIssueType
    {
        NoIssue = 0x00,
        HeavyCpuIssue = 0x01, // bit 0
        HeavyMemIssue = 0x02, // bit 1
        HeavyGdiIssue = 0x04, // bit 2
        HeavyHandleIssue = 0x08,
        UIHungIssue = 0x10,
        HeavyUIThreadCpuIssue = 0x20,
    };
}
