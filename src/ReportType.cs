/*
 * Report kinds numbered from 1, so IssueReport is 1 and SessionTimerReport is 4.
 */
namespace SolneZo.src
{
    public enum ReportType
    {
        IssueReport = 1,
        SessionFinalReport,
        SessionAbortReport,
        SessionTimerReport
    }
}
